/*
 * WiFiManager works from a wlan.txt in the current folder, which these tests write one network per
 * line as ssid;signal;flag, with flag 1 marking the connected network. HomeWiFiForm lists every
 * line, preselects the connected one, saves the chosen network and key to the database and
 * restores them in a new form. SmartConnected holds only when the connected line's SSID starts
 * with the prefix. ConnectToNetwork moves the flag to the network it was given.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SmartDistiller.Tests.Reflect;

namespace SmartDistiller.Tests
{
    public class WiFiTests
    {
        const string home = "Домашняя сеть WiFi";
        /// <summary>
        /// The smart network's SSID is the prefix followed by "-01".
        /// </summary>
        const string smart = WiFiManager.SmartSsidPrefix + "-01";

        static HomeWiFiForm OpenHomeWiFi(SQLiteManager sql)
        {
            var form = new HomeWiFiForm();
            form.InitializeHomeWiFi(sql, new WiFiManager(), "127.0.0.9");
            return form;
        }

        [Fact]
        public void HomeNetworkIsSavedAndComesBackSelected()
        {
            TestFolder.Enter();
            // The neighbours' network has the flag, so it is the one preselected.
            File.WriteAllLines("wlan.txt", new[] { smart + ";90;0", "Соседи;40;1", home + ";70;0" });
            var sql = new SQLiteManager();

            var form = OpenHomeWiFi(sql);
            var cbSsid = Field<ComboBox>(form, "cbSsid");
            Assert.Equal(new[] { smart, "Соседи", home }, cbSsid.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal("Соседи", cbSsid.SelectedItem.ToString());
            cbSsid.SelectedIndex = 2;
            // Quotes, an ampersand and angle brackets in the key must come back unchanged.
            Field<TextBox>(form, "tbKey").Text = "pa's\"s&<1>";
            Call(form, "btOK_Click", null, System.EventArgs.Empty);

            // A new form on the same database shows the saved network and key.
            form = OpenHomeWiFi(sql);
            Assert.Equal(home, Field<ComboBox>(form, "cbSsid").SelectedItem.ToString());
            Assert.Equal("pa's\"s&<1>", Field<TextBox>(form, "tbKey").Text);

            // Без wlan.txt список пуст
            File.Delete("wlan.txt");
            // Without the file there are no networks to list.
            form = OpenHomeWiFi(sql);
            Assert.Empty(Field<ComboBox>(form, "cbSsid").Items);
        }

        [Theory]
        [InlineData(smart + ";90;1", true)]
        [InlineData(smart + ";90;0", false)]
        [InlineData("My" + smart + ";90;1", false)]
        public void SmartConnectedOnlyForConnectedPrefix(string line, bool expected)
        {
            TestFolder.Enter();
            File.WriteAllLines("wlan.txt", new[] { line, home + ";70;0" });
            Assert.Equal(expected, new WiFiManager().SmartConnected);
        }

        [Fact]
        public void ConnectToNetworkMovesTheConnection()
        {
            TestFolder.Enter();
            File.WriteAllLines("wlan.txt", new[] { smart + ";90;1", home + ";70;0" });
            var wifi = new WiFiManager();
            Assert.True(wifi.SmartConnected);

            wifi.ConnectToNetwork(home, "pa's\"s&<1>");

            // The connected flag in the file moves from the smart network to the home network.
            Assert.Equal(new[] { smart + ";90;0", home + ";70;1" }, File.ReadAllLines("wlan.txt"));
            var networks = wifi.GetConnectedNetwork();
            Assert.Single(networks);
            Assert.Equal(home, wifi.SsidToString(networks[0].dot11Ssid));
            Assert.Equal(70u, networks[0].wlanSignalQuality);
            // The list is refreshed with UpdateNetworks before SmartConnected and GetSSidList are
            // checked.
            wifi.UpdateNetworks();
            Assert.False(wifi.SmartConnected);
            Assert.Equal(home, wifi.GetSSidList().Single(s => s.Connected).ToString());
        }
    }
}
