#!/usr/bin/env python3
# Stand-in for one SmartDistiller controller device (the device itself is not rebuilt here).
# Written from what the program asks of it (src/WebClient.cs): plain HTTP GET on port 80 of its
# address, answering
#   /uid                      its uid as plain text
#   /sensors                  a JSON array of {"uid": ..., "chip": ..., "celsius": ...}
#   /ssid?ssid=S&password=P   the network to join (printed here), answers OK
# The sensors file holds one sensor a line, "uid;chip;celsius", and is re-read on every request,
# so editing it changes the readings.
#
# Start (port 80 needs root; bind to a loopback address only):
#   python3 stubs/controller.py 127.0.0.5 CTRL-0005 sensors5.txt
# Stop with Ctrl+C (or kill its pid).
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs

address, uid, sensors_file = sys.argv[1], sys.argv[2], sys.argv[3]


def read_sensors():
    sensors = []
    try:
        with open(sensors_file, encoding="utf-8") as f:
            for line in f:
                parts = line.strip().split(";")
                if len(parts) == 3:
                    sensors.append({"uid": parts[0], "chip": parts[1], "celsius": float(parts[2])})
    except FileNotFoundError:
        pass
    return sensors


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/uid":
            self.answer(uid, "text/plain")
        elif url.path == "/sensors":
            self.answer(json.dumps(read_sensors()), "application/json")
        elif url.path == "/ssid":
            query = parse_qs(url.query)
            print("network: SSID=%r password=%r" % (query.get("ssid", [""])[0], query.get("password", [""])[0]), flush=True)
            self.answer("OK", "text/plain")
        else:
            self.send_error(404)

    def answer(self, text, content_type):
        body = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


print("controller %s at http://%s:80/ sensors from %s" % (uid, address, sensors_file), flush=True)
try:
    HTTPServer((address, 80), Handler).serve_forever()
except KeyboardInterrupt:
    pass
