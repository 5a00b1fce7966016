/*
 * Tests a sensor's alarm display and its settings dialog on rows that NewSensor inserts with every
 * threshold off. NewDisplay wraps the sensor in a Display under controller "C1" with address 0.
 * Read stores a temperature and calls UpdateDisplay, and that call is what drives every alarm
 * here; the blink timer is stepped by calling timerDisplay_Tick directly. Private fields and
 * handlers are reached with Field and Call. Results are checked on Display's private flags, timer,
 * player and indicator values, and on the saved row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SmartDistiller.Tests.Reflect;

namespace SmartDistiller.Tests
{
    /// <summary>
    /// Display's alarms and SensorForm's settings, on a sensor row of a saved controller.
    /// </summary>
    public class DisplayTests
    {
        // Строка [sensors] со всеми порогами выключенными, как её добавляет контроллер
        static Sensor NewSensor(SQLiteManager sql)
        {
            // Makes twelve column pairs: each kind (thermo, alcohol), each direction (up, dn) and
            // each suffix ("", "1", "2"). For example, thermo, up, "1" gives th_thermo_up1 and
            // th_thermo_up_value1. The pairs match the twelve "0, '0.0'" value pairs, so every
            // switch is off and every threshold is stored as text.
            var cols = new[] { "thermo", "alcohol" }.SelectMany(k => new[] { "up", "dn" }
                .SelectMany(d => new[] { "", "1", "2" }.Select(n => "th_" + k + "_" + d + n + "], [th_" + k + "_" + d + "_value" + n)));
            var values = string.Join(", ", Enumerable.Repeat("0, '0.0'", 12));
            // Both thermo and alcohol are shown, table_press is 2 and the sirens are off.
            sql.ExecuteNonQuery("INSERT INTO [sensors] ([controller], [uid], [chip], [name], [thermo], [alcohol], [table_thermo], [table_press], [sirena], [sirena_cycle], ["
                + string.Join("], [", cols) + "]) VALUES (1, '28FF01', 'DS18B20', 'Куб', 1, 1, 1, 2, 0, 0, " + values + ")");
            return new Sensor(sql.Query("SELECT * FROM [sensors]").Rows[0]);
        }

        static Display NewDisplay(SQLiteManager sql, Sensor sensor, double celsius)
        {
            // Celsius is set before construction so the display starts from this value, the
            // "before" side of a crossing.
            sensor.Celsius = celsius;
            return new Display(new Controller("C1", 0, sql, null), sensor, sql, new WeatherService(0, 0));
        }

        static void Read(Display display, double celsius)
        {
            display.sensor.Celsius = celsius;
            display.UpdateDisplay();
        }

        [Fact]
        public void SensorSettingsAreSavedAndComeBack()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            var sensor = NewSensor(sql);
            var form = new SensorForm();
            form.InitializeSensor(sensor, sql);
            Field<TextBox>(form, "tbName").Text = "Колонна";
            Field<CheckBox>(form, "cbThresholdThermoUp").Checked = true;
            Field<NumericUpDown>(form, "nudThresholdThermoUp").Value = 79.5m;
            Field<CheckBox>(form, "cbSirena").Checked = true;
            Field<CheckBox>(form, "cbSirenaCycle").Checked = true;
            // Порог пишется с точкой и читается обратно и при десятичной запятой
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            try
            {
                Call(form, "btOK_Click", null, EventArgs.Empty);
                Assert.Equal("79.5", sql.Query("SELECT [th_thermo_up_value] FROM [sensors]").Rows[0][0].ToString());
                Assert.Equal(79.5, new Sensor(sql.Query("SELECT * FROM [sensors]").Rows[0]).ThresholdThermoUpValue);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // The form also writes into the Sensor object it was given, not only into the row.
            Assert.True(sensor.Sirena_cycle);
            // Запятая от прежних сохранений читается так же
            sql.ExecuteNonQuery("UPDATE [sensors] SET [th_thermo_up_value] = '79,5'");
            var saved = new Sensor(sql.Query("SELECT * FROM [sensors]").Rows[0]);
            Assert.Equal("Колонна", saved.Name);
            Assert.True(saved.ThresholdThermoUp);
            Assert.Equal(79.5, saved.ThresholdThermoUpValue);
            Assert.True(saved.Sirena);
            Assert.True(saved.Sirena_cycle);
            var again = new SensorForm();
            again.InitializeSensor(saved, sql);
            // A new form must load the cycle box back from the saved sensor.
            Assert.True(Field<CheckBox>(again, "cbSirenaCycle").Checked);
        }

        [Fact]
        public void AlarmIsRaisedOnCrossingAndAcknowledged()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            var sensor = NewSensor(sql);
            sensor.ThresholdThermoUp = true;
            sensor.ThresholdThermoUpValue = 79.0;
            var display = NewDisplay(sql, sensor, 78.5);
            var timer = Field<Timer>(display, "timerDisplay");
            // The start value 78.5 is below the 79.0 limit, so nothing blinks yet.
            Assert.False(timer.Enabled);

            // 78.5 to 79.2 crosses 79.0 upward: the timer starts blinking and the up flag is set.
            Read(display, 79.2);
            Assert.True(timer.Enabled);
            Assert.True(Field<bool>(display, "thresholdUp"));

            // Acknowledging stops the blink and leaves the reading on the panel with two decimals.
            Call(display, "btThresholdUp_Click", null, EventArgs.Empty);
            Assert.False(timer.Enabled);
            Assert.Equal("79.20", Field<SevenSegmentArray>(display, "ssaThermo").Value);
            // Выше порога без нового пересечения тревоги нет
            Read(display, 79.5);
            Assert.False(timer.Enabled);

            // Обе тревоги сразу: каждое табло мигает своим значением
            sensor.ThresholdAlcoholDn = true;
            sensor.ThresholdAlcoholDnValue = 81.0;
            sensor.ThresholdThermoUpValue = 80.5;
            Read(display, 80.0);
            Read(display, 81.0);
            Read(display, 81.0);
            Call(display, "timerDisplay_Tick", null, EventArgs.Empty);
            Call(display, "timerDisplay_Tick", null, EventArgs.Empty);
            // After two ticks each panel must show its own reading again: 81.00 °C and the 79.50 %
            // derived from it.
            Assert.Equal("81.00", Field<SevenSegmentArray>(display, "ssaThermo").Value);
            Assert.Equal("79.50", Field<SevenSegmentArray>(display, "ssaAlcohol").Value);
        }

        [Fact]
        public void SirenStartsOnceWhileBlinking()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            var sensor = NewSensor(sql);
            sensor.Sirena = true;
            sensor.ThresholdThermoUp = true;
            sensor.ThresholdThermoUpValue = 79.0;
            sensor.ThresholdThermoUp1 = true;
            sensor.ThresholdThermoUpValue1 = 80.0;
            var display = NewDisplay(sql, sensor, 78.5);
            // Crossing the first limit with the siren on creates the player.
            Read(display, 79.2);
            var player = Field<object>(display, "player");
            Assert.NotNull(player);
            Read(display, 80.5);
            // A second crossing while the display is already blinking must keep the same player
            // rather than start another.
            Assert.Same(player, Field<object>(display, "player"));
            Call(display, "btThresholdUp_Click", null, EventArgs.Empty);
            // Acknowledging releases the player.
            Assert.Null(Field<object>(display, "player"));
        }

        /// <summary>
        /// Each of the twelve limits fires on its own crossing and is armed by its own box only:
        /// with every other box on and out of reach, the crossing of this one's value is silent.
        /// 80.00 °C gives 82.80 % and 81.00 °C gives 79.50 % at 760 mm Hg.
        /// </summary>
        [Theory]
        [InlineData("ThresholdThermoUp", "", 80.5, 80.0, 81.0)]
        [InlineData("ThresholdThermoUp", "1", 80.5, 80.0, 81.0)]
        [InlineData("ThresholdThermoUp", "2", 80.5, 80.0, 81.0)]
        [InlineData("ThresholdThermoDn", "", 80.5, 81.0, 80.0)]
        [InlineData("ThresholdThermoDn", "1", 80.5, 81.0, 80.0)]
        [InlineData("ThresholdThermoDn", "2", 80.5, 81.0, 80.0)]
        [InlineData("ThresholdAlcoholUp", "", 81.0, 81.0, 80.0)]
        [InlineData("ThresholdAlcoholUp", "1", 81.0, 81.0, 80.0)]
        [InlineData("ThresholdAlcoholUp", "2", 81.0, 81.0, 80.0)]
        [InlineData("ThresholdAlcoholDn", "", 81.0, 80.0, 81.0)]
        [InlineData("ThresholdAlcoholDn", "1", 81.0, 80.0, 81.0)]
        [InlineData("ThresholdAlcoholDn", "2", 81.0, 80.0, 81.0)]
        public void EachLimitFiresOnItsOwnCrossing(string limit, string n, double value, double before, double after)
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            // Each case runs twice on the same database: first with this limit off, when the
            // crossing must stay silent, then with it on, when it must raise the flag of its
            // direction.
            foreach (bool armed in new[] { false, true })
            {
                var sensor = NewSensor(sql);
                // Every other threshold switch is on, and this one is on only when armed. Each
                // value is pushed out of reach: 200 for up limits and -100 for down limits. The
                // value property is found by name, so ThresholdThermoUp1 maps to
                // ThresholdThermoUpValue1.
                foreach (var p in typeof(Sensor).GetProperties().Where(p => p.Name.StartsWith("Threshold") && p.PropertyType == typeof(bool)))
                {
                    bool up = p.Name.Contains("Up");
                    p.SetValue(sensor, p.Name != limit + n || armed);
                    typeof(Sensor).GetProperty(p.Name.Replace("Up", "UpValue").Replace("Dn", "DnValue")).SetValue(sensor, up ? 200.0 : -100.0);
                }
                // Only this limit gets a value in reach. For example, ThresholdAlcoholUp at 81.0 %
                // is crossed from 81.0 °C (79.50 %) to 80.0 °C (82.80 %).
                typeof(Sensor).GetProperty(limit + "Value" + n).SetValue(sensor, value);
                var display = NewDisplay(sql, sensor, before);
                Read(display, after);
                Assert.Equal(armed, Field<bool>(display, limit.EndsWith("Up") ? "thresholdUp" : "thresholdDn"));
            }
        }
    }
}
