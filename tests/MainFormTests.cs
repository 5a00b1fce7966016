/*
 * These tests start MainForm the way the program does, each in a new empty folder, and read its
 * private fields and handlers by reflection. They cover seeding the database, listing the saved
 * controllers with their displays, the status bar built from wlan.txt, and the two context-menu
 * commands that send network settings to fake controllers. Start() builds the form while a timer
 * closes any SubnetsForm that appears, and Count reads row counts through the form's own
 * SQLiteManager. TestFolder.Enter must run before any SQLiteManager is created, because the
 * database file is opened in the current directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SmartDistiller.Tests.Reflect;

namespace SmartDistiller.Tests
{
    /// <summary>
    /// The main window as the program starts it: seeding, the saved controllers, the status bar
    /// and the two context-menu commands that hand a controller its network.
    /// </summary>
    public class MainFormTests
    {
        // Окно подсетей, открытое при старте, закрывается без OK: сканирования нет
        static MainForm Start()
        {
            // A WinForms Timer ticks only while a message loop is pumping, such as one run by a
            // dialog shown from inside the constructor. The using disposes it once the constructor
            // returns, so it cannot close forms opened later.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because closing a form removes it from
                    // Application.OpenForms while that collection is being enumerated.
                    foreach (var f in Application.OpenForms.OfType<SubnetsForm>().ToList()) f.Close();
                };
                timer.Start();
                return new MainForm();
            }
        }

        static long Count(MainForm form, string table)
        {
            // The table name is wrapped in brackets and concatenated into the SQL. COUNT(*) goes
            // through Convert.ToInt64 so the result compares with long literals.
            return Convert.ToInt64(Field<SQLiteManager>(form, "sqlManager").Query("SELECT COUNT(*) FROM [" + table + "]").Rows[0][0]);
        }

        [Fact]
        public void StartsOnEmptyFolderAndSeedsOnce()
        {
            TestFolder.Enter();
            // The second pass opens the database left by the first. Unchanged counts show that the
            // defaults are added only once.
            for (int start = 0; start < 2; start++)
            {
                using (var form = Start())
                {
                    Assert.True(File.Exists("smartdistiller.db"));
                    Assert.Equal(2, Count(form, "tables"));
                    // This is the 107 rows of the first default table plus the 44 rows of the
                    // second, the same counts TableFormTests sees in the grid.
                    Assert.Equal(107 + 44, Count(form, "values"));
                    Assert.Equal(1, Count(form, "ow_settings"));
                }
            }
        }

        [Fact]
        public void SavedControllersAreAllListedAtStart_DeleteTakesAllItsDisplays()
        {
            TestFolder.Enter();
            // Creating SQLiteManager before the form creates the database in the test folder, so
            // the rows inserted here already exist when MainForm starts.
            var sql = new SQLiteManager();
            sql.ExecuteNonQuery("INSERT INTO [controllers] ([uid], [name]) VALUES ('A', 'Куб'), ('B', 'Колонна')");
            // У первого два датчика температуры, у второго один
            foreach (var sensor in new[] { "A:1", "A:2", "B:1" })
                Call(new Controller(sensor.Split(':')[0], 0, sql, null), "AddSensor", new Sensor { Code = sensor });
            using (var form = Start())
            {
                var list = Field<ListView>(form, "lvControllers");
                // Both controllers are listed in the order they were inserted.
                Assert.Equal(new[] { "Куб", "Колонна" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                var displays = Field<Panel>(form, "pnDisplay").Controls;
                // There is one display per sensor: two for A and one for B.
                Assert.Equal(3, displays.Count);

                // DeleteController takes the controller kept in the item's Tag together with the
                // item itself.
                Call(form, "DeleteController", list.Items[0].Tag, list.Items[0]);
                // Deleting A removes both of its displays and leaves only the display of sensor
                // B:1.
                Assert.Equal(new[] { "B:1" }, displays.Cast<Display>().Select(d => d.sensor.Code));
            }
        }

        [Fact]
        public void StatusBarShowsConnectedNetwork()
        {
            TestFolder.Enter();
            // Each wlan.txt line reads as ssid;signal;flag. Here only "Дом" has its last field set
            // to 1, so it is the connected network.
            File.WriteAllLines("wlan.txt", new[] { "Other;40;0", "Дом;70;1" });
            using (var form = Start())
            {
                // UpdateStatus is called directly, so the test does not have to wait for whatever
                // refreshes the status bar.
                Call(form, "UpdateStatus");
                Assert.Equal("Дом", Field<ToolStripStatusLabel>(form, "tsslSsid").Text);
                Assert.Equal("Сигнал: 70%", Field<ToolStripStatusLabel>(form, "tsslSignal").Text);
                // Once no line carries the flag, both labels are cleared.
                File.WriteAllLines("wlan.txt", new[] { "Other;40;0", "Дом;70;0" });
                Call(form, "UpdateStatus");
                Assert.Equal("", Field<ToolStripStatusLabel>(form, "tsslSsid").Text);
                Assert.Equal("", Field<ToolStripStatusLabel>(form, "tsslSignal").Text);
            }
        }

        /// <summary>
        /// This computer is on a controller's access point (smartIp is 127.0.0.9 in the tests'
        /// settings), another controller is on the home network, the loopback subnet is used.
        /// </summary>
        [Fact]
        public void ConnectAndDisconnectHandTheRightNetwork()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            new NetworkScaner(sql, null, null).GetSubnets();
            // The loopback subnet is marked as used, so the form has a place to find the two fake
            // controllers.
            sql.ExecuteNonQuery("INSERT INTO [subnets] ([net], [used]) VALUES ('127.0.0.1', 1)");
            // This saved home network and key are what Connect is expected to send.
            sql.ExecuteNonQuery("INSERT INTO [home_wifi] VALUES (1, 'Дом', 'secret')");
            // The computer is on the smart access point, and "Дом" is visible but not connected.
            File.WriteAllLines("wlan.txt", new[] { WiFiManager.SmartSsidPrefix + "-AP;90;1", "Дом;70;0" });
            using (var ap = new FakeController("127.0.0.9"))
            using (var home = new FakeController("127.0.0.5"))
            {
                ap.Set("/uid", "AP");
                ap.Set("/sensors", "[]");
                home.Set("/uid", "HOME");
                home.Set("/sensors", "[]");
                using (var form = Start())
                {
                    form.Show();
                    var list = Field<ListView>(form, "lvControllers");
                    var watch = Stopwatch.StartNew();
                    while (list.Items.Count < 2 && watch.ElapsedMilliseconds < 30000) Application.DoEvents();
                    // An item is found by the Uid of the Controller kept in its Tag.
                    Func<string, ListViewItem> item = uid => list.Items.Cast<ListViewItem>().Single(i => (i.Tag as Controller).Uid == uid);

                    item("HOME").Selected = true;
                    Call(form, "tsmDisconnect_Click", null, EventArgs.Empty);
                    // Disconnect sends the home controller the literal values "SSID" and
                    // "password" instead of the saved home network.
                    Assert.Contains("/ssid?ssid=SSID&password=password", home.Requests);

                    // HOME is deselected so that only AP is selected when Connect runs.
                    item("HOME").Selected = false;
                    item("AP").Selected = true;
                    Call(form, "tsmConnect_Click", null, EventArgs.Empty);
                    // The Cyrillic SSID arrives escaped with Uri.EscapeDataString, and the key is
                    // the one saved in home_wifi.
                    Assert.Contains("/ssid?ssid=" + Uri.EscapeDataString("Дом") + "&password=secret", ap.Requests);
                    // The connected flag in wlan.txt moves from the access point to the home
                    // network.
                    Assert.Equal(new[] { WiFiManager.SmartSsidPrefix + "-AP;90;0", "Дом;70;1" }, File.ReadAllLines("wlan.txt"));
                }
            }
        }
    }
}
