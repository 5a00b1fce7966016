using System;
using System.Configuration;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;

namespace SmartDistiller
{
    /// <summary>
    /// Current weather of one city from the endpoint of the OpenWeatherUrl setting, with the
    /// OpenWeatherAppId key. Runs at start and hourly, so a missing setting or a failed request
    /// only leaves it inactive, without a message. While inactive both pressures are 760 mm Hg.
    /// </summary>
    public class WeatherService
    {
        const double normalPressure = 760.0;
        // мм рт. ст. в одном гПа
        const double hPaToMmHg = 0.750062;

        private string cityName = "";
        private double celsius;
        private double pressure = normalPressure;
        private double pressureCorrected = normalPressure;

        public bool Active { get; private set; }

        public WeatherService(long city, decimal altitude)
        {
            Initialize(city, altitude);
        }

        /// <summary>
        /// Asks for the weather again; MainForm calls it on the same object so that every Display
        /// keeps seeing the current values.
        /// </summary>
        public void Initialize(long city, decimal altitude)
        {
            Active = false;
            pressure = normalPressure;
            pressureCorrected = normalPressure;

            var url = ConfigurationManager.AppSettings["OpenWeatherUrl"];
            if (string.IsNullOrEmpty(url)) return;
            var appId = ConfigurationManager.AppSettings["OpenWeatherAppId"] ?? "";

            try
            {
                var request = WebRequest.Create(string.Format("{0}?id={1}&appid={2}&units=metric", url, city, Uri.EscapeDataString(appId)));
                request.Timeout = 5000;
                string json;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    json = reader.ReadToEnd();
                }

                var obj = JObject.Parse(json);
                cityName = (string)obj["name"];
                celsius = (double)obj["main"]["temp"];
                // Давление на уровне моря: гПа -> мм рт. ст.
                pressure = (double)obj["main"]["pressure"] * hPaToMmHg;
                // Барометрическая формула: p(h) = p0 * exp(-g*M*h / (R*T)),
                // T - температура воздуха по сводке, в кельвинах
                const double g = 9.80665, M = 0.0289644, R = 8.31447;
                pressureCorrected = pressure * Math.Exp(-g * M * (double)altitude / (R * (celsius + 273.15)));
                Active = true;
            }
            catch (Exception)
            {
                // Нет ответа или ответ неверный: сервис неактивен, давление нормальное
            }
        }

        public string GetCityName()
        {
            return cityName;
        }

        public double GetCelsius()
        {
            return celsius;
        }

        /// <summary>
        /// Sea-level pressure in mm Hg.
        /// </summary>
        public double GetPressure()
        {
            return pressure;
        }

        /// <summary>
        /// Pressure at the altitude of the settings, in mm Hg.
        /// </summary>
        public double GetPressureCorrected()
        {
            return pressureCorrected;
        }
    }
}
