using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;

namespace SmartDistiller
{
    public delegate void PingControllerComplete(string uid, string ip);

    /// <summary>
    /// HTTP-запросы к контроллеру (GET на порт 80 его адреса). Вызывается и из рабочих потоков,
    /// поэтому ошибки здесь не показываются: неответивший контроллер даёт пустой uid или null.
    /// </summary>
    public static class WebClient
    {
        // Короткий таймаут, мс: контроллер в локальной сети отвечает быстро
        private const int timeout = 1500;

        private static string Get(string ip, string path)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + ip + path);
            // Прямое соединение, без прокси из окружения
            request.Proxy = null;
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Спрашивает uid контроллера и вызывает callback с ним, или с "" если никто не ответил.
        /// </summary>
        public static void Ping(string ip, PingControllerComplete callback)
        {
            string uid = "";
            try
            {
                uid = Get(ip, "/uid").Trim();
            }
            catch { }
            callback(uid, ip);
        }

        /// <summary>
        /// Передаёт контроллеру сеть, к которой ему подключиться. Неответивший контроллер молча
        /// пропускается.
        /// </summary>
        public static void Ssid(string ip, string ssid, string password)
        {
            try
            {
                Get(ip, "/ssid?ssid=" + Uri.EscapeDataString(ssid) + "&password=" + Uri.EscapeDataString(password));
            }
            catch { }
        }

        /// <summary>
        /// Показания датчиков контроллера: Code, Chip и Celsius каждого. null, если контроллер не
        /// ответил.
        /// </summary>
        public static List<Sensor> Sensors(string ip)
        {
            try
            {
                List<Sensor> sensors = new List<Sensor>();
                foreach (JToken item in JArray.Parse(Get(ip, "/sensors")))
                {
                    Sensor sensor = new Sensor();
                    sensor.Code = (string)item["uid"];
                    sensor.Chip = (string)item["chip"];
                    sensor.Celsius = (double)item["celsius"];
                    sensors.Add(sensor);
                }
                return sensors;
            }
            catch
            {
                return null;
            }
        }
    }
}
