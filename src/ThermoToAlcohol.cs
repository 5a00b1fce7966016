using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartDistiller
{
    /// <summary>
    /// Strength from the boiling temperature: the pressure table gives the boiling-point
    /// correction, and the temperature less that correction is looked up in the
    /// temperature-strength table. Both tables are read on every call, so an edited table counts
    /// from the next reading on.
    /// </summary>
    public class ThermoToAlcohol
    {
        static ThermoToAlcohol instance = new ThermoToAlcohol();

        public static ThermoToAlcohol Instance()
        {
            return instance;
        }

        /// <summary>
        /// Returns 0, which Display shows as Error, when the corrected temperature is outside the
        /// temperature table or that table has no rows. Outside the pressure table the correction
        /// of its nearest end is used; a pressure table without rows gives no correction.
        /// </summary>
        public double GetAlcohol(double celsius, double pressure, long tableThermoAlco, long tablePressure, SQLiteManager sqlManager)
        {
            // Поправка температуры кипения на давление, за краями таблицы - крайние значения
            var press = ReadTable(tablePressure, sqlManager);
            double correction = 0;
            if (press.Count > 0)
            {
                if (pressure <= press[0].Key) correction = press[0].Value;
                else if (pressure >= press[press.Count - 1].Key) correction = press[press.Count - 1].Value;
                else correction = Interpolate(press, pressure);
            }

            // Спиртуозность по исправленной температуре, вне таблицы - 0
            var thermo = ReadTable(tableThermoAlco, sqlManager);
            double t = celsius - correction;
            if (thermo.Count == 0 || t < thermo[0].Key || t > thermo[thermo.Count - 1].Key) return 0;
            return Interpolate(thermo, t);
        }

        /// <summary>
        /// Keys and values are text written with the current culture, so they are parsed with it.
        /// Sorted by number, not by text.
        /// </summary>
        private List<KeyValuePair<double, double>> ReadTable(long table, SQLiteManager sqlManager)
        {
            var dt = sqlManager.Query("SELECT [key], [value] FROM [values] WHERE [table] = @table", new System.Data.SQLite.SQLiteParameter("@table", table));
            return dt.Rows.Cast<DataRow>()
                .Select(dr => new KeyValuePair<double, double>(Convert.ToDouble(dr["key"]), Convert.ToDouble(dr["value"])))
                .OrderBy(kv => kv.Key)
                .ToList();
        }

        /// <summary>
        /// Linear interpolation between the two rows around x; x must lie within the keys.
        /// </summary>
        private double Interpolate(List<KeyValuePair<double, double>> rows, double x)
        {
            for (int i = 1; i < rows.Count; i++)
            {
                if (x < rows[i].Key)
                {
                    var a = rows[i - 1];
                    var b = rows[i];
                    return a.Value + (b.Value - a.Value) * (x - a.Key) / (b.Key - a.Key);
                }
            }
            return rows[rows.Count - 1].Value;
        }
    }
}
