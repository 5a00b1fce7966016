// SKELETON (to be replaced)
using System;
namespace SmartDistiller {
    public class ThermoToAlcohol {
        static ThermoToAlcohol instance = new ThermoToAlcohol();
        public static ThermoToAlcohol Instance() { return instance; }
        public double GetAlcohol(double celsius, double pressure, long tableThermoAlco, long tablePressure, SQLiteManager sqlManager) { return 0; }
    }
}
