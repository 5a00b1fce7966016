using System;
using System.Globalization;
using System.Linq;

namespace SmartDistiller
{
    /// <summary>
    /// Settings and latest state for one probe. Each of temperature and alcohol has three
    /// independent upper and three lower limits, and each limit has its own on/off flag next to its
    /// value.
    /// </summary>
    public class Sensor
    {
        //--- МОИ СВОЙСТВА ---
        public bool IsActive { get; set; } //active in UI

        //--- не конфигурируемые ---
        public long Id { get; set; } //ID in database

        public string Name { get; set; } //sensor name from DB (config)
        public string Chip { get; set; } //sensor chip mode from DB (config)
        public string Code { get; set; } //sensor uid from DB (config)
        public double Celsius { get; set; } //temperature od probe in degrees celsium

        //--- конфигурируемые ----
        public bool Thermo { get; set; } //use as thermo sensor from DB (config)

        public bool ThresholdThermoUp { get; set; } //use high signal if thermo more than ThresholdThermoUpValue
        public double ThresholdThermoUpValue { get; set; }
        public bool ThresholdThermoUp1 { get; set; } //use high signal if thermo more than ThresholdThermoUpValue1
        public double ThresholdThermoUpValue1 { get; set; }
        public bool ThresholdThermoUp2 { get; set; } //use high signal if thermo more than ThresholdThermoUpValue2
        public double ThresholdThermoUpValue2 { get; set; }

        public bool ThresholdThermoDn { get; set; } //use low signal if thermo less than ThresholdThermoDnValue
        public double ThresholdThermoDnValue { get; set; }
        public bool ThresholdThermoDn1 { get; set; } //use low signal if thermo less than ThresholdThermoDnValue1
        public double ThresholdThermoDnValue1 { get; set; }
        public bool ThresholdThermoDn2 { get; set; } //use low signal if thermo less than ThresholdThermoDnValue2
        public double ThresholdThermoDnValue2 { get; set; }

        public bool Alcohol { get; set; } //use as dalcohol pressuer sensor

        public bool ThresholdAlcoholUp { get; set; } //use high sugnal if alcohol more than ThresholdAlcoholUpValue
        public double ThresholdAlcoholUpValue { get; set; }
        public bool ThresholdAlcoholUp1 { get; set; } //use high sugnal if alcohol more than ThresholdAlcoholUpValue1
        public double ThresholdAlcoholUpValue1 { get; set; }
        public bool ThresholdAlcoholUp2 { get; set; } //use high sugnal if alcohol more than ThresholdAlcoholUpValue2
        public double ThresholdAlcoholUpValue2 { get; set; }

        public bool ThresholdAlcoholDn { get; set; } //use low signal if alcohol less than ThresholdAlcoholDnValue
        public double ThresholdAlcoholDnValue { get; set; }
        public bool ThresholdAlcoholDn1 { get; set; } //use low signal if alcohol less than ThresholdAlcoholDnValue1
        public double ThresholdAlcoholDnValue1 { get; set; }
        public bool ThresholdAlcoholDn2 { get; set; } //use low signal if alcohol less than ThresholdAlcoholDnValue2
        public double ThresholdAlcoholDnValue2 { get; set; }

        public long TableThermoAlco { get; set; } //table for saving data from (DS1B40, DS18B20, DS18S20)
        public long TablePressure { get; set; } //table for saving data from (DS2438)
        public bool Sirena { get; set; } //use Sirena
        public bool Sirena_cycle { get; set; }    //use Sirena cycle

        //==== дополнительные ====
        public double alcoholPre { get; set; }
        public double thermoPre { get; set; }
        public DateTime timePre { get; set; }

        /// <summary>
        /// The order is chip, code, celsius, then name, which differs from the property order. Many
        /// neighbouring parameters share a type, so swapped arguments still compile.
        /// </summary>
        public Sensor(long id, string chip, string code, double celsius, string name, bool thermo, bool thThermoUp, double thThermoUpValue, bool thThermoUp1, double thThermoUpValue1, bool thThermoUp2, double thThermoUpValue2, bool thThermoDn, double thThermoDnValue, bool thThermoDn1, double thThermoDnValue1, bool thThermoDn2, double thThermoDnValue2, bool alcohol, bool thAlcoholUp, double thAlcoholUpValue, bool thAlcoholUp1, double thAlcoholUpValue1, bool thAlcoholUp2, double thAlcoholUpValue2, bool thAlcoholDn, double thAlcoholDnValue, bool thAlcoholDn1, double thAlcoholDnValue1, bool thAlcoholDn2, double thAlcoholDnValue2, long tableThermoAlco, long tablePress, bool sirena, bool sirena_cycle)
        {
            // Every constructor starts the sensor as inactive in the UI. Callers must switch it on
            // themselves.
            IsActive = false;

            Id = id;
            Chip = chip;
            Code = code;
            Celsius = celsius;

            Name = name;
            Thermo = thermo;
            ThresholdThermoUp = thThermoUp;
            ThresholdThermoUpValue = thThermoUpValue;
            ThresholdThermoUp1 = thThermoUp1;
            ThresholdThermoUpValue1 = thThermoUpValue1;
            ThresholdThermoUp2 = thThermoUp2;
            ThresholdThermoUpValue2 = thThermoUpValue2;
            ThresholdThermoDn = thThermoDn;
            ThresholdThermoDnValue = thThermoDnValue;
            ThresholdThermoDn1 = thThermoDn1;
            ThresholdThermoDnValue1 = thThermoDnValue1;
            ThresholdThermoDn2 = thThermoDn2;
            ThresholdThermoDnValue2 = thThermoDnValue2;
            Alcohol = alcohol;
            ThresholdAlcoholUp = thAlcoholUp;
            ThresholdAlcoholUpValue = thAlcoholUpValue;
            ThresholdAlcoholUp1 = thAlcoholUp1;
            ThresholdAlcoholUpValue1 = thAlcoholUpValue1;
            ThresholdAlcoholUp2 = thAlcoholUp2;
            ThresholdAlcoholUpValue2 = thAlcoholUpValue2;
            ThresholdAlcoholDn = thAlcoholDn;
            ThresholdAlcoholDnValue = thAlcoholDnValue;
            ThresholdAlcoholDn1 = thAlcoholDn1;
            ThresholdAlcoholDnValue1 = thAlcoholDnValue1;
            ThresholdAlcoholDn2 = thAlcoholDn2;
            ThresholdAlcoholDnValue2 = thAlcoholDnValue2;

            Sirena = sirena;
            Sirena_cycle = sirena_cycle;
            TableThermoAlco = tableThermoAlco;
            TablePressure = tablePress;
            alcoholPre = 0.0;
            thermoPre = 0.0;
            // The previous-reading snapshot starts at zero and is stamped with local construction
            // time. Both other paths into this class that set it do the same.
            timePre = DateTime.Now;

        }
        /// <summary>
        /// The row must contain every column named below. A missing column makes the DataRow
        /// indexer throw ArgumentException, and no partly built sensor is returned.
        /// </summary>
        public Sensor(System.Data.DataRow dr)
        {
            IsActive = false;

            Id = Convert.ToInt64(dr["id"]);

            // Celsius is not read from the row, so a sensor loaded from the database shows 0.0
            // until a reading is assigned.
            Code = dr["uid"].ToString();

            Name = dr["name"].ToString();
            Chip = dr["chip"].ToString();

            // Only the exact text "1" turns a flag on. "true", "True", "0" or an empty cell from
            // DBNull all read as false, and every flag column in this constructor works the same
            // way.
            Thermo = dr["thermo"].ToString().Equals("1");

            ThresholdThermoUp = dr["th_thermo_up"].ToString().Equals("1");
            // This throws if the cell is DBNull, so every threshold value column needs a number
            // even when its flag is off. The text is read with a dot, and "1,5" saved earlier
            // under a decimal-comma culture reads as 1.5 too, on any machine.
            ThresholdThermoUpValue = Number(dr["th_thermo_up_value"]);
            ThresholdThermoUp1 = dr["th_thermo_up1"].ToString().Equals("1");
            ThresholdThermoUpValue1 = Number(dr["th_thermo_up_value1"]);
            ThresholdThermoUp2 = dr["th_thermo_up2"].ToString().Equals("1");
            ThresholdThermoUpValue2 = Number(dr["th_thermo_up_value2"]);

            ThresholdThermoDn = dr["th_thermo_dn"].ToString().Equals("1");
            ThresholdThermoDnValue = Number(dr["th_thermo_dn_value"]);
            ThresholdThermoDn1 = dr["th_thermo_dn1"].ToString().Equals("1");
            ThresholdThermoDnValue1 = Number(dr["th_thermo_dn_value1"]);
            ThresholdThermoDn2 = dr["th_thermo_dn2"].ToString().Equals("1");
            ThresholdThermoDnValue2 = Number(dr["th_thermo_dn_value2"]);

            Alcohol = dr["alcohol"].ToString().Equals("1");

            ThresholdAlcoholUp = dr["th_alcohol_up"].ToString().Equals("1");
            ThresholdAlcoholUpValue = Number(dr["th_alcohol_up_value"]);
            ThresholdAlcoholUp1 = dr["th_alcohol_up1"].ToString().Equals("1");
            ThresholdAlcoholUpValue1 = Number(dr["th_alcohol_up_value1"]);
            ThresholdAlcoholUp2 = dr["th_alcohol_up2"].ToString().Equals("1");
            ThresholdAlcoholUpValue2 = Number(dr["th_alcohol_up_value2"]);

            ThresholdAlcoholDn = dr["th_alcohol_dn"].ToString().Equals("1");
            ThresholdAlcoholDnValue = Number(dr["th_alcohol_dn_value"]);
            ThresholdAlcoholDn1 = dr["th_alcohol_dn1"].ToString().Equals("1");
            ThresholdAlcoholDnValue1 = Number(dr["th_alcohol_dn_value1"]);
            ThresholdAlcoholDn2 = dr["th_alcohol_dn2"].ToString().Equals("1");
            ThresholdAlcoholDnValue2 = Number(dr["th_alcohol_dn_value2"]);

            Sirena = dr["sirena"].ToString().Equals("1");
            Sirena_cycle = dr["sirena_cycle"].ToString().Equals("1");
            // The column is "table_thermo", not "table_thermo_alco". The storage table ids come
            // straight from the row, and a null cell throws here.
            TableThermoAlco = Convert.ToInt64(dr["table_thermo"]);
            TablePressure = Convert.ToInt64(dr["table_press"]);

            alcoholPre = 0.0;
            thermoPre = 0.0;
            timePre = DateTime.Now;
        }

        // Значение порога: точка или запятая, при любой культуре
        private static double Number(object cell)
        {
            return Convert.ToDouble(cell.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// The Pre fields are not set here, so alcoholPre and thermoPre are 0.0 and timePre is
        /// DateTime.MinValue rather than the construction time used by the other two constructors.
        /// </summary>
        public Sensor()
        {
            IsActive = false;
            Id = 0;
            Chip = "";
            Code = "";
            Celsius = 0.0;

            Name = "";
            // A default sensor tracks temperature and not alcohol strength, with every alarm limit
            // off and set to 0.0.
            Thermo = true;
            ThresholdThermoUp = false;
            ThresholdThermoUpValue = 0.0;
            ThresholdThermoUp1 = false;
            ThresholdThermoUpValue1 = 0.0;
            ThresholdThermoUp2 = false;
            ThresholdThermoUpValue2 = 0.0;
            ThresholdThermoDn = false;
            ThresholdThermoDnValue = 0.0;
            ThresholdThermoDn1 = false;
            ThresholdThermoDnValue1 = 0.0;
            ThresholdThermoDn2 = false;
            ThresholdThermoDnValue2 = 0.0;

            Alcohol = false;
            ThresholdAlcoholUp = false;
            ThresholdAlcoholUpValue = 0.0;
            ThresholdAlcoholUp1 = false;
            ThresholdAlcoholUpValue1 = 0.0;
            ThresholdAlcoholUp2 = false;
            ThresholdAlcoholUpValue2 = 0.0;
            ThresholdAlcoholDn = false;
            ThresholdAlcoholDnValue = 0.0;
            ThresholdAlcoholDn1 = false;
            ThresholdAlcoholDnValue1 = 0.0;
            ThresholdAlcoholDn2 = false;
            ThresholdAlcoholDnValue2 = 0.0;
            TableThermoAlco = 1;
            TablePressure = 2;
            Sirena = false;
            Sirena_cycle = false;
        }
    }
}
