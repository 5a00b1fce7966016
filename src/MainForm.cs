using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using System.Net;
using System.Threading;

namespace SmartDistiller {
    public partial class MainForm : Form {
        /// <summary>
        /// Read once from the smartIp application setting, with a default when the key is absent.
        /// It is the address pinged when wifiManager reports SmartConnected, and each controller's
        /// IpAddress is compared with it to decide which connect or disconnect menu item is
        /// enabled.
        /// </summary>
        public static readonly string smartIp = System.Configuration.ConfigurationManager.AppSettings["smartIp"] ?? "192.168.4.1";
        SQLiteManager sqlManager;
        WiFiManager wifiManager;
        NetworkScaner networkScaner;
        WeatherService weather;

        public MainForm() {
            InitializeComponent();
            // Окно создаётся до опроса, чтобы ответы из потоков шли через Invoke в поток UI
            CreateHandle();
            InitializeSmartDistiller();
        }
        /// <summary>
        /// Order matters: sqlManager must exist before LoadWeather and NetworkScaner use it, and
        /// networkScaner must exist before ScanControllers reads ExistsUnknown.
        /// </summary>
        private void InitializeSmartDistiller() {
            sqlManager = new SQLiteManager();
            LoadWeather();

            wifiManager = new WiFiManager();
            networkScaner = new NetworkScaner(sqlManager, PingControllerComplete, ScanProgress);
            ScanControllers();
        }
        /// <summary>
        /// Reads settings row id 1; with no such row, Rows[0] throws. The first call creates the
        /// WeatherService and later calls reinitialize the same instance, so every Display built
        /// with it sees the new city and altitude. When weather.Active is false the status label is
        /// cleared.
        /// </summary>
        private void LoadWeather() {
            string sql = "SELECT * FROM [ow_settings] WHERE id = 1";
            DataTable dt = sqlManager.Query(sql);
            long city = Convert.ToInt64(dt.Rows[0]["city_id"]);
            decimal altitude = Convert.ToDecimal(dt.Rows[0]["altitude"]);
            if (weather == null) weather = new WeatherService(city, altitude);
            else weather.Initialize(city, altitude);
            tsslPressure.Text = weather.Active ? "OpenWeather:OK " + weather.GetCityName() + " " +
                weather.GetPressure().ToString("F1") + " мм.рт.ст. " + weather.GetCelsius().ToString("F1") + " °C " +
                altitude.ToString("F1") + " м. над ур.моря " + weather.GetPressureCorrected().ToString("F1") + " мм.рт.ст." : "";
        }
        /// <summary>
        /// Modal dialog; also opened from tsmConnect_Click when no home WiFi row is saved.
        /// </summary>
        private void setHomeWiFi() {
            HomeWiFiForm hwf = new HomeWiFiForm();
            hwf.InitializeHomeWiFi(sqlManager, wifiManager, smartIp);
            hwf.ShowDialog();
        }
        private void tsbHomeWiFi_Click(object sender, EventArgs e) {
            setHomeWiFi();
        }
        #region Работа со списком контроллеров
        /// <summary>
        /// Matches on either uid or IP address, and the first hit wins. 0.0.0.0 (a saved controller
        /// not found yet) matches by uid only.
        /// </summary>
        private Controller FindController(string uid, string ip) {
            foreach (ListViewItem li in lvControllers.Items) {
                if ((li.Tag as Controller).Uid.Equals(uid) || (ip != "0.0.0.0" && (li.Tag as Controller).IpAddress.Equals(ip))) return (li.Tag as Controller);
            }
            return null;
        }
        /// <summary>
        /// Unlike FindController this matches on uid alone, so the address plays no part in finding
        /// the list item.
        /// </summary>
        private ListViewItem GetControllerItem(Controller controller) {
            foreach (ListViewItem li in lvControllers.Items) {
                if ((li.Tag as Controller).Uid.Equals(controller.Uid)) return li;
            }
            return null;
        }
        /// <summary>
        /// Passed to every Controller as its update callback, so it can run on any thread; Invoke
        /// blocks the caller until the UI thread has run it. Image index 1 is the on.png key and 0
        /// is off.png in ilControllerState.
        /// </summary>
        private void ControllerUpdate(Controller controller) {
            if (this.InvokeRequired) {
                ControllerUpdated cu = new ControllerUpdated(ControllerUpdate);
                this.Invoke(cu, new object[] { controller });
            } else {
                // Обновление состояния контроллера
                ListViewItem item = GetControllerItem(controller);
                if (item != null) {
                    item.ImageIndex = controller.IsActive ? 1 : 0;

                }
            }
        }
        /// <summary>
        /// A new controller starts with the active image (index 1) until its first
        /// ControllerUpdate. Both branches finish by creating or refreshing that controller's
        /// sensor panels.
        /// </summary>
        private void AddController(string uid, string ip) {
            Controller controller = FindController(uid, ip);
            if (controller == null) {
                controller = new Controller(uid, IPAddressUtils.IpToInt(ip), sqlManager, ControllerUpdate);
                ListViewItem li = lvControllers.Items.Add(controller.Name);
                li.Tag = controller;
                li.ImageIndex = 1;
            } else {
                controller.IpAddress = ip ;
                controller.Update();
            }
            UpdateDisplay(controller);
        }
        #endregion
        /// <summary>
        /// Only sensors marked Thermo or Alcohol get a panel; any other sensor of this controller
        /// has its panel removed. Panels are matched by the same controller and sensor references.
        /// </summary>
        private void UpdateDisplay(Controller controller) {
            foreach (Sensor sensor in controller.Sensors) {
                if (sensor.Thermo || sensor.Alcohol) {
                    // Добавить или обновить интерфейс контроллера
                    int top = 0-pnDisplay.VerticalScroll.Value;
                    Display selectDisplay = null;
                    // The loop assumes every control in pnDisplay is a Display.
                    foreach (Control c in pnDisplay.Controls) {
                        Display display = c as Display;
                        display.Top = top;
                        top = display.Bottom;
                        if (display.controller == controller && display.sensor == sensor) selectDisplay = display;
                    }
                    if (selectDisplay == null) {
                        selectDisplay = new Display(controller, sensor, sqlManager, weather);
                        selectDisplay.Top = top;
                        selectDisplay.Parent = pnDisplay;
                    } else {
                        selectDisplay.UpdateDisplay();
                    }
                } else {
                    // Удалить интерфейс контроллера
                    foreach (Control c in pnDisplay.Controls) {
                        Display disp = c as Display;
                        if (disp.controller == controller && disp.sensor == sensor) pnDisplay.Controls.Remove(c);
                    }
                }
            }

        }
        private void PingControllerComplete(string uid, string ip) {
            // An empty or null uid is dropped before any marshaling, so no list item is created
            // for it.
            if (string.IsNullOrEmpty(uid)) return;
            if (this.InvokeRequired) {
                PingControllerComplete pcc = new PingControllerComplete(PingControllerComplete);
                this.Invoke(pcc, new object[] { uid, ip });
            } else {
                // Добавить\обновить контроллер
                AddController(uid, ip);
            }
        }
        /// <summary>
        /// count becomes the bar's Maximum and value its position; a value of 0 hides both the bar
        /// and its label. Exceptions are ignored in both branches, so a value outside 0..count, or
        /// an Invoke after the window is gone, leaves the bar unchanged instead of throwing.
        /// </summary>
        private void ScanProgress(int count, int value) {
            if (this.InvokeRequired) {
                try {
                    ScanerProgress sp = new ScanerProgress(ScanProgress);
                    this.Invoke(sp, new object[] { count, value });
                } catch { }
            } else {
                try {
                    tspbScanProgress.Maximum = count;
                    tspbScanProgress.Value = value;
                    tspbScanProgress.Visible = value>0;
                    tspbScanProgressLabel.Visible = value>0;
                } catch { }
            }
        }

        /// <summary>
        /// Shows the SSID and signal quality of the first connected network; with none, both labels
        /// are emptied.
        /// </summary>
        private void UpdateStatus() {
            if (wifiManager == null) return;
            NativeWifi.Wlan.WlanAvailableNetwork[] networks = wifiManager.GetConnectedNetwork();
            if (networks.Length>0) {
                tsslSsid.Text = wifiManager.SsidToString(networks[0].dot11Ssid);
                tsslSignal.Text = $"Сигнал: {networks[0].wlanSignalQuality}%";
            } else {
                tsslSsid.Text = "";
                tsslSignal.Text = "";
            }
        }
        /// <summary>
        /// Sets StopUpdate on every listed controller; called while an edit dialog's result is
        /// applied and when the form closes.
        /// </summary>
        public void StopUpdateControllers() {
            foreach (ListViewItem li in lvControllers.Items) {
                (li.Tag as Controller).StopUpdate = true;
            }

        }
        public void StartUpdateControllers() {
            foreach (ListViewItem li in lvControllers.Items) {
                (li.Tag as Controller).StopUpdate = false;
            }

        }
        // Обновляем показания контроллеров.
        private void UpdateControllers() {
            // Обновим состояние сети
            UpdateStatus();

            // Runs on the UI thread at each timerUpdate tick. For each controller it calls Update,
            // then rebuilds its panels.
            foreach (ListViewItem li in lvControllers.Items) {
                (li.Tag as Controller).Update();
                UpdateDisplay(li.Tag as Controller);
            }
        }

        private void ScanControllers() {
            // 1) Загружаем список контроллеров из БД.
            string SQL = "Select [uid] From [controllers]";
            DataTable dt = sqlManager.Query(SQL);
            foreach (DataRow dr in dt.Rows) {
                string uid = dr["uid"].ToString();
                if (!string.IsNullOrEmpty(uid)) AddController(uid, "0.0.0.0");
            }
            // 2) Сканируем в режиме точки доступа
            if (wifiManager.SmartConnected) {
                // The ping runs on its own thread, and its reply reaches the list through
                // PingControllerComplete's Invoke.
                Thread thr = new Thread(() => { WebClient.Ping(smartIp, PingControllerComplete); });
                thr.Start();
            }
            // 3) Сканируем домашнюю сеть
            // Первым делом нужно проверить, нет ли незарегистрированных подсетей
            if (networkScaner.ExistsUnknown) {
                // надо сначала выбрать подсети. Открываем форму
                SubnetsForm sf = new SubnetsForm();
                sf.InitializeSubnets(networkScaner, sqlManager);

                // If the subnet dialog is not closed with OK, the home network is not scanned on
                // this pass.
                if (sf.ShowDialog() == DialogResult.OK) networkScaner.StartScanerAsync();
            } else networkScaner.StartScanerAsync();
            
        }
        private void timerUpdate_Tick(object sender, EventArgs e) {
            UpdateControllers();
        }
        private void tsbUpdate_Click(object sender, EventArgs e) {
            ScanControllers();
        }

        /// <summary>
        /// After the dialog, updates are paused while the result is applied: OK copies the possibly
        /// renamed controller into the item text, and Abort deletes the controller and its item.
        /// </summary>
        private void ControllerEdit() {
            if (lvControllers.SelectedItems.Count > 0) {
                ListViewItem li = lvControllers.SelectedItems[0];
                Controller controller = li.Tag as Controller;
                ControllerForm cf = new ControllerForm();
                cf.InitializeController(sqlManager, controller, wifiManager);
                DialogResult dr = cf.ShowDialog();
                 
                StopUpdateControllers();
                if (dr == DialogResult.OK) li.Text = controller.Name;
                if (dr == DialogResult.Abort) DeleteController(controller, li);
                StartUpdateControllers();
            }
        }
        /// <summary>
        /// Removes this controller's panels, then calls its DeleteController and drops its list
        /// item, then refreshes the remaining controllers so their panels are restacked.
        /// </summary>
        private void DeleteController(Controller controller, ListViewItem li) {
            // Удалим Display контроллера (по копии списка: удаление сдвигает индексы)
            foreach (Control c in new System.Collections.ArrayList(pnDisplay.Controls)) {
                Display disp = c as Display;
                if (disp.controller == controller) {
                    pnDisplay.Controls.Remove(c);
                    c.Dispose();
                }
            };
            // Нужно удалить все его данные. Логи тоже
            controller.DeleteController();
            lvControllers.Items.Remove(li);

            UpdateControllers();
        }
        private void lvControllers_MouseDoubleClick(object sender, MouseEventArgs e) {
            ControllerEdit();
        }


        private void tsmEditController_Click(object sender, EventArgs e) {
            ControllerEdit();
        }

        /// <summary>
        /// Every item is disabled first and enabled only for a selection. UpdateNetworks runs
        /// before SmartConnected is read. Disconnect needs an active controller away from smartIp;
        /// Connect needs an active controller at smartIp while the access point is connected.
        /// </summary>
        private void cmControllers_Opening(object sender, CancelEventArgs e) {
            tsmDisconnect.Enabled = false;
            tsmConnect.Enabled = false;
            tsmEditController.Enabled = false;
            if (lvControllers.SelectedItems.Count > 0) {
                ListViewItem li = lvControllers.SelectedItems[0];
                Controller controller = li.Tag as Controller;
                tsmEditController.Enabled = true;
                wifiManager.UpdateNetworks();

                tsmDisconnect.Enabled = controller.IsActive && controller.IpAddress != smartIp;
                tsmConnect.Enabled = controller.IsActive && controller.IpAddress == smartIp && wifiManager.SmartConnected;
            }
        }
        // Переводим контроллер из режима подключения к домашней сети
        private void tsmDisconnect_Click(object sender, EventArgs e) {
            if (lvControllers.SelectedItems.Count > 0) {
                ListViewItem li = lvControllers.SelectedItems[0];
                Controller controller = li.Tag as Controller;
                WebClient.Ssid(controller.IpAddress, "SSID", "password");
                wifiManager.UpdateNetworks();
            }
        }
        // Переводим контроллер в режим подключения к домашней сети
        private void tsmConnect_Click(object sender, EventArgs e) {
            if (lvControllers.SelectedItems.Count > 0) {
                ListViewItem li = lvControllers.SelectedItems[0];
                Controller controller = li.Tag as Controller;
                // Home WiFi credentials live in row id 1; without that row the user is told so and
                // the home WiFi dialog opens.
                string sql = "Select [ssid], [key] From [home_wifi] Where [id] = 1";
                DataTable dt = sqlManager.Query(sql);
                if (dt.Rows.Count > 0) {
                    string ssid = dt.Rows[0]["ssid"].ToString();
                    string key = dt.Rows[0]["key"].ToString();
                    // Sent to smartIp rather than controller.IpAddress; the menu item is only
                    // enabled when the two are equal.
                    WebClient.Ssid(smartIp, ssid, key);
                    // Следим за соединением
                    wifiManager.ConnectToNetwork(ssid, key);
                    // Обновим сеть снова, что бы контроллер отключился
                    wifiManager.UpdateNetworks();
                } else {
                    MessageBox.Show("Параметры доступа к домашней WiFi сети не настроены");
                    setHomeWiFi();
                }
            }
        }

        /// <summary>
        /// Edits subnets only; unlike ScanControllers, no scan is started afterwards.
        /// </summary>
        private void tsbNetworks_Click(object sender, EventArgs e) {
            SubnetsForm sf = new SubnetsForm();
            sf.InitializeSubnets(networkScaner, sqlManager);

            sf.ShowDialog();
        }

        private void tsmDelete_Click(object sender, EventArgs e) {
            if (lvControllers.SelectedItems.Count > 0) {
                ListViewItem li = lvControllers.SelectedItems[0];
                Controller delController = li.Tag as Controller;
                DeleteController(delController, li);
            }
        }

        private void btTables_Click(object sender, EventArgs e) {
            TableForm tf = new TableForm(sqlManager);
            tf.ShowDialog();

        }

        private void btOpenWeather_Click(object sender, EventArgs e) {
            OpenWeatherForm owf = new OpenWeatherForm(sqlManager);
            // Weather is reloaded only when the settings dialog returns OK.
            if (owf.ShowDialog()== DialogResult.OK) {
                LoadWeather();
            }
        }

        private void timerWeather_Tick(object sender, EventArgs e) {
            LoadWeather();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            StopUpdateControllers();
        }

        private void btAbout_Click(object sender, EventArgs e) {
            AboutForm af = new AboutForm(this);
            af.ShowDialog();
        }
    }
}
