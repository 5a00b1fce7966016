#!/usr/bin/env python3
"""Stand-in for the OpenWeather service, as SmartDistiller's WeatherService and
OpenWeatherForm use it: the current-weather endpoint and the gzip city list.

Start:  python3 stubs/openweather.py PORT CITIES_JSON
  e.g.  python3 stubs/openweather.py 18123 stubs/openweather-cities.json
It listens on 127.0.0.1 only. Point the settings at it:
  OpenWeatherUrl   = http://127.0.0.1:PORT/data/2.5/weather
  OpenWeatherAppId = any non-empty key
  city list address in the OpenWeather dialog = http://127.0.0.1:PORT/city.list.json.gz

CITIES_JSON is an array of cities with their weather:
  [{"id": 520555, "name": "Nizhniy Novgorod", "country": "RU", "temp": 12.5, "pressure": 1013.25}, ...]
  temp in degrees Celsius, pressure in hPa at sea level.

GET <any path ending in>/weather?id=ID&appid=KEY&units=metric
  200 {"id", "name", "main": {"temp", "pressure"}, "cod": 200}; temp in Celsius with
  units=metric, else in Kelvin; 401 without appid; 404 for an unknown id.
GET <any path ending in>.json.gz
  the gzip JSON array [{"id", "name", "country"}, ...]
"""
import gzip
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        if url.path.endswith("/weather"):
            if not query.get("appid", [""])[0]:
                return self.answer(401, {"cod": 401, "message": "Invalid API key."})
            city = CITIES.get(query.get("id", [""])[0])
            if city is None:
                return self.answer(404, {"cod": "404", "message": "city not found"})
            temp = city["temp"] if query.get("units", [""])[0] == "metric" else city["temp"] + 273.15
            return self.answer(200, {"id": city["id"], "name": city["name"],
                                     "main": {"temp": temp, "pressure": city["pressure"]}, "cod": 200})
        if url.path.endswith(".json.gz"):
            return self.send(200, "application/gzip", CITY_LIST)
        self.answer(404, {"cod": "404", "message": "not found"})

    def answer(self, code, obj):
        self.send(code, "application/json; charset=utf-8", json.dumps(obj).encode("utf-8"))

    def send(self, code, content_type, body):
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port, path = int(sys.argv[1]), sys.argv[2]
    with open(path, encoding="utf-8") as f:
        cities = json.load(f)
    CITIES = {str(c["id"]): c for c in cities}
    CITY_LIST = gzip.compress(json.dumps(
        [{"id": c["id"], "name": c["name"], "country": c["country"]} for c in cities]).encode("utf-8"))
    print("OpenWeather stand-in on http://127.0.0.1:%d/" % port, flush=True)
    HTTPServer(("127.0.0.1", port), Handler).serve_forever()
