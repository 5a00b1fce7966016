using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SmartDistiller
{
    /// <summary>
    /// Edits ow_settings row 1: the city list address, the country code, the city and the
    /// altitude in metres. The city is chosen from the list that btLoad downloads (a gzip JSON
    /// array of cities), filtered by the country code. OK saves the row.
    /// </summary>
    public class OpenWeatherForm : Form
    {
        private SQLiteManager sqlManager;
        // Сохранённый город
        private long cityId;
        // Загруженный список городов, null до загрузки
        private List<City> cities;
        private Label label1;
        private TextBox tbCityList;
        private Button btLoad;
        private Label label2;
        private ComboBox cbCountry;
        private Label label3;
        private ComboBox cbCity;
        private Label label4;
        private NumericUpDown nudAltitude;
        private Button btOK;
        private Button btCancel;

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Expects row 1 to exist, as SQLiteManager seeds it. Until the list is loaded the city
        /// box holds only the saved city id.
        /// </summary>
        public OpenWeatherForm(SQLiteManager sql)
        {
            InitializeComponent();
            sqlManager = sql;

            var dr = sqlManager.Query(@"SELECT * FROM [ow_settings] WHERE [id] = 1").Rows[0];
            tbCityList.Text = Convert.ToString(dr["city_list"]);
            cbCountry.Text = Convert.ToString(dr["country"]);
            nudAltitude.Value = Convert.ToDecimal(dr["altitude"]);
            cityId = Convert.ToInt64(dr["city_id"]);
            cbCity.Items.Add(new City { id = cityId });
            cbCity.SelectedIndex = 0;
        }

        /// <summary>
        /// A failed load shows the error and leaves the list and the chosen city as they were.
        /// </summary>
        private void btLoad_Click(object sender, EventArgs e)
        {
            try
            {
                var request = WebRequest.Create(tbCityList.Text);
                request.Timeout = 30000;
                using (var response = request.GetResponse())
                using (var gzip = new GZipStream(response.GetResponseStream(), CompressionMode.Decompress))
                using (var reader = new JsonTextReader(new StreamReader(gzip, Encoding.UTF8)))
                {
                    cities = new JsonSerializer().Deserialize<List<City>>(reader);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка");
                return;
            }

            // Коды стран из списка, введённый код остаётся
            var country = cbCountry.Text;
            cbCountry.Items.Clear();
            cbCountry.Items.AddRange(cities.Select(c => c.country).Distinct().OrderBy(c => c).ToArray());
            cbCountry.Text = country;
            FillCities();
        }

        private void cbCountry_TextChanged(object sender, EventArgs e)
        {
            FillCities();
        }

        /// <summary>
        /// Cities of the country code, by name; the saved city is selected when it is among them.
        /// </summary>
        private void FillCities()
        {
            if (cities == null) return;
            var items = cities.Where(c => string.Equals(c.country, cbCountry.Text, StringComparison.OrdinalIgnoreCase))
                .OrderBy(c => c.name).ToArray();
            cbCity.BeginUpdate();
            cbCity.Items.Clear();
            cbCity.Items.AddRange(items);
            cbCity.SelectedItem = items.FirstOrDefault(c => c.id == cityId);
            cbCity.EndUpdate();
        }

        /// <summary>
        /// Without a chosen city the saved one stays. The altitude is text in the current
        /// culture, as MainForm reads it.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            var city = cbCity.SelectedItem as City;
            sqlManager.ExecuteNonQuery("UPDATE [ow_settings] SET [city_list] = @city_list, [country] = @country, [city_id] = @city_id, [altitude] = @altitude WHERE [id] = 1",
                new System.Data.SQLite.SQLiteParameter("@city_list", tbCityList.Text),
                new System.Data.SQLite.SQLiteParameter("@country", cbCountry.Text),
                new System.Data.SQLite.SQLiteParameter("@city_id", city != null ? city.id : cityId),
                new System.Data.SQLite.SQLiteParameter("@altitude", nudAltitude.Value.ToString("F1")));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbCityList = new System.Windows.Forms.TextBox();
            this.btLoad = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbCity = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.nudAltitude = new System.Windows.Forms.NumericUpDown();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudAltitude)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Адрес списка городов";
            // 
            // tbCityList
            // 
            this.tbCityList.Location = new System.Drawing.Point(170, 12);
            this.tbCityList.Name = "tbCityList";
            this.tbCityList.Size = new System.Drawing.Size(300, 20);
            this.tbCityList.TabIndex = 1;
            // 
            // btLoad
            // 
            this.btLoad.Location = new System.Drawing.Point(370, 37);
            this.btLoad.Name = "btLoad";
            this.btLoad.Size = new System.Drawing.Size(100, 23);
            this.btLoad.TabIndex = 3;
            this.btLoad.Text = "Загрузить";
            this.btLoad.UseVisualStyleBackColor = true;
            this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Код страны";
            // 
            // cbCountry
            // 
            this.cbCountry.FormattingEnabled = true;
            this.cbCountry.Location = new System.Drawing.Point(170, 38);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(80, 21);
            this.cbCountry.TabIndex = 2;
            this.cbCountry.TextChanged += new System.EventHandler(this.cbCountry_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Город";
            // 
            // cbCity
            // 
            this.cbCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCity.FormattingEnabled = true;
            this.cbCity.Location = new System.Drawing.Point(170, 66);
            this.cbCity.Name = "cbCity";
            this.cbCity.Size = new System.Drawing.Size(300, 21);
            this.cbCity.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Высота над уровнем моря, м";
            // 
            // nudAltitude
            // 
            this.nudAltitude.DecimalPlaces = 1;
            this.nudAltitude.Location = new System.Drawing.Point(170, 93);
            this.nudAltitude.Maximum = new decimal(new int[] { 9000, 0, 0, 0 });
            this.nudAltitude.Minimum = new decimal(new int[] { 500, 0, 0, -2147483648 });
            this.nudAltitude.Name = "nudAltitude";
            this.nudAltitude.Size = new System.Drawing.Size(80, 20);
            this.nudAltitude.TabIndex = 5;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(314, 124);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(395, 124);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "Отмена";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // OpenWeatherForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(482, 159);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.nudAltitude);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbCity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbCountry);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btLoad);
            this.Controls.Add(this.tbCityList);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenWeatherForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки OpenWeather";
            ((System.ComponentModel.ISupportInitialize)(this.nudAltitude)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// One entry of the city list; field names are the JSON names, other fields are skipped.
        /// ToString supplies the text the combo box shows.
        /// </summary>
        private class City
        {
            public long id { get; set; }
            public string name { get; set; }
            public string country { get; set; }

            public override string ToString()
            {
                return name == null ? id.ToString() : name + " (" + id + ")";
            }
        }
    }
}
