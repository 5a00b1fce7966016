/*
 * Serve stands in for the weather service on a fixed local HttpListener and answers every request
 * with the same body, optionally reporting each URL it received. WeatherService is checked for its
 * request, the parsed name, temperature and pressure, the altitude correction, and its inactive
 * state once nothing answers. OpenWeatherForm downloads a gzipped city list from the same
 * listener, filters it by country and saves its choice as row 1 of ow_settings. ThermoToAlcohol is
 * checked against the seeded default tables, including changes made to them in the database.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static SmartDistiller.Tests.Reflect;

namespace SmartDistiller.Tests
{
    public class WeatherTests
    {
        // Локальная замена сервиса (адрес из tests/App.config): на каждый запрос одно и то же тело
        private static HttpListener Serve(byte[] body, Action<Uri> seen = null)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18123/");
            listener.Start();
            // The loop runs on the thread pool. GetContext throws once the listener is disposed,
            // and the task then ends.
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { return; }
                    // seen is called before the reply is written, so the URL is recorded when the
                    // client gets its answer.
                    if (seen != null) seen(ctx.Request.Url);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            return listener;
        }

        [Fact]
        public void Weather_FromEndpoint_InactiveWithoutIt()
        {
            Uri asked = null;
            var json = "{\"name\":\"Testville\",\"main\":{\"temp\":15.0,\"pressure\":1013.25}}";
            WeatherService weather;
            // The listener is disposed right after the constructor returns. For Active to be true
            // and asked to be set, the request must be made during construction.
            using (Serve(Encoding.UTF8.GetBytes(json), u => asked = u))
            {
                // The second argument is the altitude, 133 m in the comment below.
                weather = new WeatherService(520555, 133);
            }
            Assert.True(weather.Active);
            Assert.Equal("/data/2.5/weather", asked.AbsolutePath);
            // The query parameters are sorted so that their order does not matter.
            Assert.Equal(new[] { "appid=testkey", "id=520555", "units=metric" }, asked.Query.TrimStart('?').Split('&').OrderBy(s => s));
            Assert.Equal("Testville", weather.GetCityName());
            Assert.Equal(15.0, weather.GetCelsius(), 6);
            // 1013.25 гПа = 760.0 мм рт. ст.; на 133 м при 15 °C - 748.11
            Assert.Equal(760.0, weather.GetPressure(), 0.01);
            Assert.Equal(748.11, weather.GetPressureCorrected(), 0.01);

            // Сервис не отвечает: неактивен, оба давления 760
            weather.Initialize(520555, 133);
            Assert.False(weather.Active);
            Assert.Equal(760.0, weather.GetPressure());
            Assert.Equal(760.0, weather.GetPressureCorrected());
        }

        [Fact]
        public void Dialog_LoadsCityList_SavesRow1()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            var list = Encoding.UTF8.GetBytes("[{\"id\":520555,\"name\":\"Nizhniy Novgorod\",\"country\":\"RU\",\"coord\":{\"lon\":44.0,\"lat\":56.3}}," +
                "{\"id\":2643743,\"name\":\"London\",\"country\":\"GB\"},{\"id\":2633352,\"name\":\"York\",\"country\":\"GB\"}]");
            var gz = new MemoryStream();
            // leaveOpen is true so gz stays usable after the GZipStream is disposed, and that
            // disposal writes out the compressed data.
            using (var z = new GZipStream(gz, CompressionMode.Compress, true)) z.Write(list, 0, list.Length);

            // Every request gets the compressed list, whatever the path is.
            using (Serve(gz.ToArray()))
            using (var form = new OpenWeatherForm(sql))
            {
                form.Show();
                Field<TextBox>(form, "tbCityList").Text = "http://127.0.0.1:18123/city.list.json.gz";
                Field<ComboBox>(form, "cbCountry").Text = "GB";
                Field<Button>(form, "btLoad").PerformClick();
                var cbCity = Field<ComboBox>(form, "cbCity");
                // Filtering by GB leaves two of the three cities, shown as "name (id)".
                Assert.Equal(new[] { "London (2643743)", "York (2633352)" }, cbCity.Items.Cast<object>().Select(o => o.ToString()));
                // Index 1 is York.
                cbCity.SelectedIndex = 1;
                Field<NumericUpDown>(form, "nudAltitude").Value = 15.5m;
                Field<Button>(form, "btOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // The choices are read back after the form has been disposed, so they come from the
            // database.
            var row = sql.Query("SELECT * FROM [ow_settings] WHERE [id] = 1").Rows[0];
            Assert.Equal("http://127.0.0.1:18123/city.list.json.gz", Convert.ToString(row["city_list"]));
            Assert.Equal("GB", Convert.ToString(row["country"]));
            Assert.Equal(2633352L, Convert.ToInt64(row["city_id"]));
            Assert.Equal(15.5m, Convert.ToDecimal(row["altitude"]));
        }

        // Таблицы по умолчанию: 1 - температура-спиртуозность, 2 - давление-поправка
        [Theory]
        [InlineData(80.00, 760, 1, 82.80)]   // строка таблицы
        [InlineData(80.05, 760, 1, 82.60)]   // между строками температуры
        [InlineData(80.00, 750, 1, 81.90)]   // поправка -0.30: ищется 80.30
        [InlineData(80.00, 755.5, 1, 82.295)] // поправка между строками давления: -0.135
        [InlineData(80.00, 700, 1, 80.40)]   // давление ниже таблицы: крайняя поправка -0.70
        [InlineData(80.00, 800, 1, 86.10)]   // давление выше таблицы: крайняя поправка 0.56
        [InlineData(78.15, 760, 1, 95.57)]   // края таблицы температуры ещё в ней
        [InlineData(99.90, 760, 1, 0.13)]
        [InlineData(78.10, 760, 1, 0)]       // вне таблицы температуры
        [InlineData(99.95, 760, 1, 0)]
        [InlineData(80.00, 760, 99, 0)]      // таблица без строк
        public void Alcohol_Rules(double celsius, double pressure, long table, double expected)
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            // The fourth argument is 2, the pressure-correction table, and the tolerance is 0.001.
            Assert.Equal(expected, ThermoToAlcohol.Instance().GetAlcohol(celsius, pressure, table, 2, sql), 0.001);
        }

        [Fact]
        public void Alcohol_EditedTableCountsAtOnce()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            Assert.Equal(82.80, ThermoToAlcohol.Instance().GetAlcohol(80.00, 760, 1, 2, sql), 0.001);
            // Key and value are written as F2 strings, so the key must match the stored "80.00"
            // text.
            sql.ExecuteNonQuery("UPDATE [values] SET [value] = @v WHERE [table] = 1 AND [key] = @k",
                new System.Data.SQLite.SQLiteParameter("@v", 50.0.ToString("F2")),
                new System.Data.SQLite.SQLiteParameter("@k", 80.0.ToString("F2")));
            // The same Instance() returns the new value straight away, so the edited row is read
            // from the database on this call.
            Assert.Equal(50.00, ThermoToAlcohol.Instance().GetAlcohol(80.00, 760, 1, 2, sql), 0.001);
        }
    }
}
