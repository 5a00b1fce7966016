using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SmartDistiller.Tests
{
    public class ControllerTests
    {
        /// <summary>
        /// Arguments come in uid and Celsius pairs: Readings("28A", 79.5, "28B", 20.0) gives
        /// [{"uid":"28A","chip":"DS18B20","celsius":79.5},{"uid":"28B","chip":"DS18B20","celsius":20}].
        /// InvariantCulture keeps the decimal point whatever the thread's culture is.
        /// </summary>
        static string Readings(params object[] uidCelsius)
        {
            var items = new List<string>();
            for (int i = 0; i < uidCelsius.Length; i += 2)
                items.Add(string.Format(CultureInfo.InvariantCulture, "{{\"uid\":\"{0}\",\"chip\":\"DS18B20\",\"celsius\":{1}}}", uidCelsius[i], uidCelsius[i + 1]));
            return "[" + string.Join(",", items) + "]";
        }

        /// <summary>
        /// Integer form of the FakeController address, so a Controller built with it reads from
        /// that server; tests that need no network pass 0 instead.
        /// </summary>
        static readonly int ip5 = IPAddressUtils.IpToInt("127.0.0.5");

        [Fact]
        public void Scan_OfLoopbackSubnet_FindsController()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            sql.ExecuteNonQuery("Insert Into [subnets] ([net], [used]) Values ('127.0.0.1', 1)");
            var asked = new List<string>();
            var found = new ManualResetEvent(false);
            var finished = new ManualResetEvent(false);
            using (var server = new FakeController("127.0.0.5"))
            {
                server.Set("/uid", "SCAN-UID");
                // The first callback records every address asked and signals once the fake
                // server's uid comes back from 127.0.0.5. It locks asked because results may
                // arrive concurrently. The second callback treats a value of 0 as the end of the
                // scan.
                var scaner = new NetworkScaner(sql,
                    (uid, ip) => { lock (asked) asked.Add(ip); if (uid == "SCAN-UID" && ip == "127.0.0.5") found.Set(); },
                    (count, value) => { if (value == 0) finished.Set(); });
                scaner.StartScanerAsync();
                // Each wait allows a minute and fails the test on timeout, so a scan that stops
                // early or never finishes does not hang the run.
                Assert.True(found.WaitOne(60000));
                Assert.True(finished.WaitOne(60000));
            }
            // Каждый адрес 127.0.0.1..255 ответил на ping и был спрошен; других адресов нет
            Assert.Equal(255, asked.Distinct().Count());
            Assert.All(asked, ip => Assert.StartsWith("127.0.0.", ip));
        }

        [Fact]
        public void Update_ReadsReadings_AddsNewSensorRow_MarksSilentControllerInactive()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            int reports = 0;
            Controller controller;
            Sensor known;
            using (var server = new FakeController("127.0.0.5"))
            {
                server.Set("/sensors", Readings("28A", 78.25));
                // С настоящим адресом показания читаются сразу
                controller = new Controller("C1", ip5, sql, c => reports++);
                Assert.True(controller.IsActive);
                // The constructor's first read is expected to give exactly one sensor, 28A at
                // 78.25.
                known = Assert.Single(controller.Sensors);
                Assert.Equal(78.25, known.Celsius);

                server.Set("/sensors", Readings("28A", 79.5, "28B", 20.0));
                controller.Update();
                // The known sensor must be the same object, updated in place, with the new uid 28B
                // appended after it.
                Assert.Same(known, controller.Sensors[0]);
                Assert.Equal(79.5, known.Celsius);
                Assert.Equal(20.0, controller.Sensors[1].Celsius);

                // With StopUpdate set, Update is expected to leave 79.5 even though the server now
                // answers 90.
                controller.StopUpdate = true;
                server.Set("/sensors", Readings("28A", 90.0));
                controller.Update();
                Assert.Equal(79.5, known.Celsius);
                controller.StopUpdate = false;
            }
            // The using block has stopped the listener, so this read fails and the controller must
            // turn inactive.
            controller.Update();
            Assert.False(controller.IsActive);
            // Four reads are attempted in all (the constructor and three Update calls), but
            // exactly three reports are expected.
            Assert.Equal(3, reports);

            // Новая строка заполнена значениями по умолчанию и читается Sensor(DataRow)
            DataTable rows = sql.Query("Select * From [sensors] Order By [id]");
            // Two rows: 28A from the first read and 28B, which was added when it first appeared.
            Assert.Equal(2, rows.Rows.Count);
            var added = new Sensor(rows.Rows[1]);
            Assert.Equal("28B", added.Code);
            Assert.True(added.Thermo);
            Assert.Equal(2, added.TablePressure);
            // После перезапуска тот же контроллер со своими датчиками, без новой строки
            var again = new Controller("C1", 0, sql, null);
            Assert.Equal(new[] { "28A", "28B" }, again.Sensors.Select(s => s.Code));
            // Building "C1" again must reuse its stored row rather than insert a second one.
            Assert.Single(sql.Query("Select * From [controllers]").Rows.Cast<DataRow>());
        }

        [Fact]
        public void ControllerForm_Ok_SavesName()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            var controller = new Controller("C2", 0, sql, null);
            // The default name of a controller that has no stored row yet.
            Assert.Equal("Новый контроллер", controller.Name);
            var form = new ControllerForm();
            form.InitializeController(sql, controller, null);
            // ShowDialog blocks the test in a modal loop, and a WinForms timer still ticks inside
            // that loop. Its handler stops the timer first so that it fires only once, then types
            // the name and clicks OK, which must close the dialog with OK.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                form.Controls["tbName"].Text = "Куб";
                ((Button)form.Controls["btOK"]).PerformClick();
            };
            timer.Start();
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal("Куб", controller.Name);
            // A fresh Controller read from the database proves the name was stored, not only set
            // on the object.
            Assert.Equal("Куб", new Controller("C2", 0, sql, null).Name);
        }

        [Fact]
        public void DeleteController_RemovesItsRowsOnly()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            Controller a, b;
            using (var server = new FakeController("127.0.0.5"))
            {
                // Both controllers read the same 28A reading, so each gets its own sensor row.
                server.Set("/sensors", Readings("28A", 78.0));
                a = new Controller("A", ip5, sql, null);
                b = new Controller("B", ip5, sql, null);
            }
            a.DeleteController();
            // After the delete, only B's controller row and the single sensor row pointing at B's
            // id remain. The ids are compared as strings so that the column types need not match.
            Assert.Equal("B", sql.Query("Select [uid] From [controllers]").Rows.Cast<DataRow>().Single()["uid"]);
            DataRow sensor = sql.Query("Select [controller] From [sensors]").Rows.Cast<DataRow>().Single();
            Assert.Equal(sql.Query("Select [id] From [controllers]").Rows[0]["id"].ToString(), sensor["controller"].ToString());
        }

        [Fact]
        public void GetSubnets_AddsMachineSubnetUnusedOnce_ReadsUsedFlag()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            sql.ExecuteNonQuery("Insert Into [subnets] ([net], [used]) Values ('127.0.0.1', 1)");
            var scaner = new NetworkScaner(sql, null, null);
            // Before GetSubnets, the machine's own subnet is not yet in the table.
            Assert.True(scaner.ExistsUnknown);
            scaner.GetSubnets();
            Assert.False(scaner.ExistsUnknown);
            Assert.True(scaner.Subnets.Single(s => s.StartIp == "127.0.0.1").IsUsed);
            var machine = scaner.Subnets.Where(s => s.StartIp != "127.0.0.1").ToList();
            Assert.NotEmpty(machine);
            Assert.All(machine, s => Assert.False(s.IsUsed));
            // Subnets of the machine are stored by their start address, ending in .1, and are left
            // unticked.
            Assert.All(machine, s => Assert.EndsWith(".1", s.StartIp));

            // Строка с адресом хоста (как её пишет IPAddressForm) тоже считается строкой подсети
            sql.ExecuteNonQuery("Update [subnets] Set [net] = [net] || '7' Where [used] = 0");
            scaner.GetSubnets();
            Assert.False(scaner.ExistsUnknown);
            // The count is unchanged, so the rewritten rows are still recognised as the same
            // subnets and nothing is added for them.
            Assert.Equal(machine.Count + 1, scaner.Subnets.Count);
            Assert.All(scaner.Subnets, s => Assert.Equal(s.StartIp == "127.0.0.1", s.IsUsed));
        }

        /// <summary>
        /// The Subnets dialog as the program opens it: a row added by IPAddressForm as a host
        /// address and a row stored as the subnet's start, both ticked after being selected, OK
        /// saves both ticks.
        /// </summary>
        [Fact]
        public void SubnetsForm_Ok_SavesTickOfEveryRowForm()
        {
            TestFolder.Enter();
            var sql = new SQLiteManager();
            sql.ExecuteNonQuery("Insert Into [subnets] ([net], [used]) Values ('127.0.0.1', 0)");
            using (var address = new IPAddressForm())
            {
                address.InitializeIPAddress(sql);
                var values = new[] { 127, 0, 1, 20 };
                for (int i = 0; i < 4; i++) Reflect.Field<NumericUpDown>(address, "num" + i).Value = values[i];
                Reflect.Call(address, "btOK_Click", null, EventArgs.Empty);
            }
            using (var form = new SubnetsForm())
            {
                form.InitializeSubnets(new NetworkScaner(sql, null, null), sql);
                var list = Reflect.Field<CheckedListBox>(form, "clbSubnets");
                // Отмечаются только loopback-подсети, подсеть этого компьютера не трогается.
                // Строку сначала выбирают, потом отмечают: выбор больше не меняется.
                foreach (var net in new[] { "127.0.1.20", "127.0.0.1" })
                {
                    int index = list.Items.Cast<Subnet>().ToList().FindIndex(s => s.HostIp == net);
                    list.SelectedIndex = index;
                    list.SetItemChecked(index, true);
                }
                Reflect.Call(form, "btOk_Click", null, EventArgs.Empty);
            }
            var used = sql.Query("Select [net] From [subnets] Where [used] = 1").Rows.Cast<DataRow>().Select(r => r["net"].ToString());
            // Both rows are ticked and saved. The added row keeps the host address as typed, and
            // sorting makes the order of the result irrelevant.
            Assert.Equal(new[] { "127.0.0.1", "127.0.1.20" }, used.OrderBy(n => n));
        }
    }
}
