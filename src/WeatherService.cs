// SKELETON (to be replaced)
using System;
namespace SmartDistiller {
    public class WeatherService {
        public WeatherService(long city, decimal altitude) { Initialize(city, altitude); }
        public bool Active { get; private set; }
        public void Initialize(long city, decimal altitude) { }
        public string GetCityName() { throw new NotImplementedException(); }
        public double GetCelsius() { throw new NotImplementedException(); }
        public double GetPressure() { return 760; }
        public double GetPressureCorrected() { return 760; }
    }
}
