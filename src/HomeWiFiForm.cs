/*
 * Lets the user pick the home WiFi network and key, stored as row id 1 of home_wifi.
 * InitializeHomeWiFi must run before showing: it lists scanned SSIDs, preselects the connected
 * one, then lets a stored SSID override that and fills the key; OK writes the selection back.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartDistiller
{
    public partial class HomeWiFiForm : Form
    {
        private SQLiteManager sqlManager;
        private WiFiManager wifiManager;
        private string smartIp;

        public HomeWiFiForm()
        {
            InitializeComponent();
        }

        public void InitializeHomeWiFi(SQLiteManager sql, WiFiManager wifi, string ip)
        {
            sqlManager = sql;
            wifiManager = wifi;
            // The manager is initialized before the SSID list is requested from it.
            wifiManager.Initialize();
            smartIp = ip;

            // Получаем список доступных SSID
            var ssids = wifiManager.GetSSidList();
            cbSsid.Items.AddRange(ssids.ToArray());
            // Проверяем подключение к WiFi, если устройство подключено, то выбираем активный SSID
            var connected = ssids.Where(s => s.Connected).FirstOrDefault();
            if (connected != null)
            {
                int idx = ssids.IndexOf(connected);
                cbSsid.SelectedIndex = idx;
            }
            // Проверяем наличие записи в базе данных
            const string sqlquery = "Select [ssid], [key] From [home_wifi] Where [id] = 1";
            var table = sqlManager.Query(sqlquery);
            if (table.Rows.Count > 0) // Инициализация из базы данных
            {
                var ssid = table.Rows[0]["ssid"].ToString();
                var key = table.Rows[0]["key"].ToString();
                // Matched by the network's ToString text, the same text that is saved; a stored
                // SSID absent from the scan leaves the connected network selected.
                var dbSsid = ssids.Where(s => ssid.Equals(s.ToString())).FirstOrDefault();
                if (dbSsid != null)
                {
                    int idx = ssids.IndexOf(dbSsid);
                    cbSsid.SelectedIndex = idx;
                }
                tbKey.Text = key;
            }
        }

        private void SaveHomeWiFi()
        {
            if (cbSsid.SelectedItem == null) return;
            // Single quotes are doubled so each value stays inside its SQL literal, and the fixed
            // id 1 with Insert Or Replace keeps one row.
            var sql = String.Format("Insert Or Replace Into [home_wifi] Values(1, '{0}', '{1}')", cbSsid.SelectedItem.ToString().Replace("'", "''"), tbKey.Text.Replace("'", "''"));
            sqlManager.ExecuteNonQuery(sql);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            SaveHomeWiFi();
        }
    }
}
