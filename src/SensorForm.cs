/*
 * Edits one sensor's display and alarm settings in a dialog and saves them to the [sensors] table.
 * InitializeSensor is the entry point: it stores the sensor and the SQLite manager, fills the two
 * table lists from [tables], and copies the sensor's fields into the controls. Each measurement
 * (temperature, alcohol) has a master checkbox that enables its six threshold checkboxes, and each
 * threshold checkbox enables its own spinner; the CheckedChanged handlers keep that rule as boxes
 * change. OK writes the controls back into the same sensor object and then runs one UPDATE for its
 * row, while a timer keeps re-reading the shown temperature from that object.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace SmartDistiller
{
    public partial class SensorForm : Form
    {
        /// <summary>
        /// The sensor being edited, set by InitializeSensor. OK assigns straight into this object
        /// before saving, so the caller's instance changes even if the UPDATE later fails. The
        /// timer reads it too, so InitializeSensor must run before the first tick.
        /// </summary>
        private Sensor sensor;
        /// <summary>
        /// Set by InitializeSensor; LoadTables and btOK_Click both query through it, so neither may
        /// run before that call.
        /// </summary>
        private SQLiteManager sqlManager = null;

        /// <summary>
        /// Builds the controls and starts the 10-second refresh timer; the form shows nothing
        /// useful until InitializeSensor is called.
        /// </summary>
        public SensorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One row of [tables], kept as a combo-box item. The list shows name through ToString,
        /// while id is what gets matched against the sensor and written back on OK.
        /// </summary>
        private class Table
        {
            public long id;
            public long type;
            public string name;
            public Table(DataRow dr)
            {
                // Convert.ToInt64 throws on a NULL id or type, while Convert.ToString turns a NULL
                // name into an empty string, so a row with a missing id stops the whole load.
                id = Convert.ToInt64(dr["id"]);
                type = Convert.ToInt64(dr["type"]);
                name = Convert.ToString(dr["name"]);
            }
            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// Fills each combo from its own query, keeping the database's row order. Items are only
        /// appended, never cleared, so a second call would list every table twice.
        /// </summary>
        private void LoadTables()
        {
            DataTable dt = sqlManager.Query("SELECT * FROM [tables] WHERE [type] = 1");     // 1 - таблица пересчета температуры и спиртуозности, 2 - баричекая таблица
            foreach (DataRow dr in dt.Rows)
                cbThermoAlcoTable.Items.Add(new Table(dr));
            dt = sqlManager.Query("SELECT * FROM [tables] WHERE [type] = 2");     // 1 - таблица пересчета температуры и спиртуозности, 2 - баричекая таблица
            foreach (DataRow dr in dt.Rows)
                cbPressureTable.Items.Add(new Table(dr));
        }

        /// <summary>
        /// Order matters: LoadTables must fill the combos before the selection loops at the end
        /// search them. Each Enabled value is also set here explicitly. Setting cbThermo.Checked
        /// raises cbThermo_CheckedChanged while the threshold checkboxes still hold their old
        /// state, so the spinner states it leaves behind cannot be relied on.
        /// </summary>
        public void InitializeSensor(Sensor sensor, SQLiteManager sql)
        {
            this.sensor = sensor;
            sqlManager = sql;
            LoadTables();

            tbType.Text = sensor.Chip;
            tbUid.Text = sensor.Code;
            tbName.Text = sensor.Name;
            tbValue.Text = sensor.Celsius.ToString("F2");
            cbThermo.Checked = sensor.Thermo;
            cbThresholdThermoUp.Enabled = sensor.Thermo;
            cbThresholdThermoUp.Checked = sensor.ThresholdThermoUp;
            nudThresholdThermoUp.Enabled = sensor.Thermo && cbThresholdThermoUp.Checked;
            // Setting Value outside the spinner's range throws. The temperature spinners keep the
            // default 0 to 100, so a stored 105.0 or -5.0 stops the dialog from opening.
            nudThresholdThermoUp.Value = (decimal)sensor.ThresholdThermoUpValue;
            cbThresholdThermoUp1.Enabled = sensor.Thermo;
            cbThresholdThermoUp1.Checked = sensor.ThresholdThermoUp1;
            nudThresholdThermoUp1.Enabled = sensor.Thermo && cbThresholdThermoUp1.Checked;
            nudThresholdThermoUp1.Value = (decimal)sensor.ThresholdThermoUpValue1;
            cbThresholdThermoUp2.Enabled = sensor.Thermo;
            cbThresholdThermoUp2.Checked = sensor.ThresholdThermoUp2;
            nudThresholdThermoUp2.Enabled = sensor.Thermo && cbThresholdThermoUp2.Checked;
            nudThresholdThermoUp2.Value = (decimal)sensor.ThresholdThermoUpValue2;
            cbThresholdThermoDown.Enabled = sensor.Thermo;
            cbThresholdThermoDown.Checked = sensor.ThresholdThermoDn;
            nudThresholdThermoDown.Enabled = sensor.Thermo && cbThresholdThermoDown.Checked;
            nudThresholdThermoDown.Value = (decimal)sensor.ThresholdThermoDnValue;
            cbThresholdThermoDown1.Enabled = sensor.Thermo;
            cbThresholdThermoDown1.Checked = sensor.ThresholdThermoDn1;
            nudThresholdThermoDown1.Enabled = sensor.Thermo && cbThresholdThermoDown1.Checked;
            nudThresholdThermoDown1.Value = (decimal)sensor.ThresholdThermoDnValue1;
            cbThresholdThermoDown2.Enabled = sensor.Thermo;
            cbThresholdThermoDown2.Checked = sensor.ThresholdThermoDn2;
            nudThresholdThermoDown2.Enabled = sensor.Thermo && cbThresholdThermoDown2.Checked;
            nudThresholdThermoDown2.Value = (decimal)sensor.ThresholdThermoDnValue2;
            cbAlcohol.Checked = sensor.Alcohol;
            cbThresholdAlcoholUp.Enabled = sensor.Alcohol;
            cbThresholdAlcoholUp.Checked = sensor.ThresholdAlcoholUp;
            nudThresholdAlcoholUp.Enabled = sensor.Alcohol && cbThresholdAlcoholUp.Checked;
            // The alcohol spinners allow 0 to 96, so a stored 97.0 throws here. The same limit
            // also applies to the five alcohol spinners below.
            nudThresholdAlcoholUp.Value = (decimal)sensor.ThresholdAlcoholUpValue;
            cbThresholdAlcoholUp1.Enabled = sensor.Alcohol;
            cbThresholdAlcoholUp1.Checked = sensor.ThresholdAlcoholUp1;
            nudThresholdAlcoholUp1.Enabled = sensor.Alcohol && cbThresholdAlcoholUp1.Checked;
            nudThresholdAlcoholUp1.Value = (decimal)sensor.ThresholdAlcoholUpValue1;
            cbThresholdAlcoholUp2.Enabled = sensor.Alcohol;
            cbThresholdAlcoholUp2.Checked = sensor.ThresholdAlcoholUp2;
            nudThresholdAlcoholUp2.Enabled = sensor.Alcohol && cbThresholdAlcoholUp2.Checked;
            nudThresholdAlcoholUp2.Value = (decimal)sensor.ThresholdAlcoholUpValue2;
            cbThresholdAlcoholDown.Enabled = sensor.Alcohol;
            cbThresholdAlcoholDown.Checked = sensor.ThresholdAlcoholDn;
            nudThresholdAlcoholDown.Enabled = sensor.Alcohol && cbThresholdAlcoholDown.Checked;
            nudThresholdAlcoholDown.Value = (decimal)sensor.ThresholdAlcoholDnValue;
            cbThresholdAlcoholDown1.Enabled = sensor.Alcohol;
            cbThresholdAlcoholDown1.Checked = sensor.ThresholdAlcoholDn1;
            nudThresholdAlcoholDown1.Enabled = sensor.Alcohol && cbThresholdAlcoholDown1.Checked;
            nudThresholdAlcoholDown1.Value = (decimal)sensor.ThresholdAlcoholDnValue1;
            cbThresholdAlcoholDown2.Enabled = sensor.Alcohol;
            cbThresholdAlcoholDown2.Checked = sensor.ThresholdAlcoholDn2;
            nudThresholdAlcoholDown2.Enabled = sensor.Alcohol && cbThresholdAlcoholDown2.Checked;
            nudThresholdAlcoholDown2.Value = (decimal)sensor.ThresholdAlcoholDnValue2;
            // The two siren flags are simple pass-through values. No handler links them to each
            // other or to the master checkboxes.
            cbSirena.Checked = sensor.Sirena;
            cbSirenaCycle.Checked = sensor.Sirena_cycle;
            // Picks the item whose id equals the stored one. If none matches, nothing is selected,
            // and OK then has no Table to read an id from. That holds for both lists.
            foreach (Table t in cbThermoAlcoTable.Items)
            {
                if (t.id == sensor.TableThermoAlco)
                    cbThermoAlcoTable.SelectedItem = t;
            }
            // The table lists are greyed out unless alcohol is shown, but OK still reads and saves
            // their selection either way.
            cbThermoAlcoTable.Enabled = sensor.Alcohol;
            foreach (Table t in cbPressureTable.Items)
            {
                if (t.id == sensor.TablePressure)
                    cbPressureTable.SelectedItem = t;
            }
            cbPressureTable.Enabled = sensor.Alcohol;
        }

        /// <summary>
        /// Runs before the dialog closes with DialogResult.OK from the button. It first copies
        /// every control into the sensor object, then builds the UPDATE from the same controls.
        /// Checkboxes become 1 or 0 in SQL. Spinner values are cast to double for the object, so
        /// the object keeps the spinner's full decimal while the database gets the F1 text.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            sensor.Name = tbName.Text;
            sensor.Thermo = cbThermo.Checked;
            sensor.ThresholdThermoUp = cbThresholdThermoUp.Checked;
            sensor.ThresholdThermoUpValue = (double)nudThresholdThermoUp.Value;
            sensor.ThresholdThermoUp1 = cbThresholdThermoUp1.Checked;
            sensor.ThresholdThermoUpValue1 = (double)nudThresholdThermoUp1.Value;
            sensor.ThresholdThermoUp2 = cbThresholdThermoUp2.Checked;
            sensor.ThresholdThermoUpValue2 = (double)nudThresholdThermoUp2.Value;
            sensor.ThresholdThermoDn = cbThresholdThermoDown.Checked;
            sensor.ThresholdThermoDnValue = (double)nudThresholdThermoDown.Value;
            sensor.ThresholdThermoDn1 = cbThresholdThermoDown1.Checked;
            sensor.ThresholdThermoDnValue1 = (double)nudThresholdThermoDown1.Value;
            sensor.ThresholdThermoDn2 = cbThresholdThermoDown2.Checked;
            sensor.ThresholdThermoDnValue2 = (double)nudThresholdThermoDown2.Value;
            sensor.Alcohol = cbAlcohol.Checked;
            sensor.ThresholdAlcoholUp = cbThresholdAlcoholUp.Checked;
            sensor.ThresholdAlcoholUpValue = (double)nudThresholdAlcoholUp.Value;
            sensor.ThresholdAlcoholUp1 = cbThresholdAlcoholUp1.Checked;
            sensor.ThresholdAlcoholUpValue1 = (double)nudThresholdAlcoholUp1.Value;
            sensor.ThresholdAlcoholUp2 = cbThresholdAlcoholUp2.Checked;
            sensor.ThresholdAlcoholUpValue2 = (double)nudThresholdAlcoholUp2.Value;
            sensor.ThresholdAlcoholDn = cbThresholdAlcoholDown.Checked;
            sensor.ThresholdAlcoholDnValue = (double)nudThresholdAlcoholDown.Value;
            sensor.ThresholdAlcoholDn1 = cbThresholdAlcoholDown1.Checked;
            sensor.ThresholdAlcoholDnValue1 = (double)nudThresholdAlcoholDown1.Value;
            sensor.ThresholdAlcoholDn2 = cbThresholdAlcoholDown2.Checked;
            sensor.ThresholdAlcoholDnValue2 = (double)nudThresholdAlcoholDown2.Value;
            sensor.Sirena = cbSirena.Checked;
            sensor.Sirena_cycle = cbSirenaCycle.Checked;
            // Both lists are DropDownList, so only a loaded Table can be selected. When nothing is
            // selected, the as cast yields null and reading id throws before any SQL runs.
            sensor.TableThermoAlco = (cbThermoAlcoTable.SelectedItem as Table).id;
            sensor.TablePressure = (cbPressureTable.SelectedItem as Table).id;

            // The name is the only text typed by the user; doubling single quotes keeps a quote
            // inside it from ending the SQL literal. Thresholds go in as quoted text with one
            // decimal, matching the one decimal place the spinners allow, so 78.45 is never stored
            // and 78.5 is written as '78.5' under any culture.
            string sql = string.Format("Update [sensors] Set [name] = '{0}', [thermo] = {1}, [alcohol] = {2}, [th_thermo_up] = {3}, [th_thermo_up_value] = '{4}', [th_thermo_up1] = {5}, [th_thermo_up_value1] = '{6}', [th_thermo_up2] = {7}, [th_thermo_up_value2] = '{8}', [th_thermo_dn] = {9}, [th_thermo_dn_value] = '{10}', [th_thermo_dn1] = {11}, [th_thermo_dn_value1] = '{12}', [th_thermo_dn2] = {13}, [th_thermo_dn_value2] = '{14}', [th_alcohol_up] = {15}, [th_alcohol_up_value] = '{16}', [th_alcohol_up1] = {17}, [th_alcohol_up_value1] = '{18}', [th_alcohol_up2] = {19}, [th_alcohol_up_value2] = '{20}', [th_alcohol_dn] = {21}, [th_alcohol_dn_value] = '{22}', [th_alcohol_dn1] = {23}, [th_alcohol_dn_value1] = '{24}', [th_alcohol_dn2] = {25}, [th_alcohol_dn_value2] = '{26}', [table_thermo] = {27}, [table_press] = {28}, [sirena] = {29}, [sirena_cycle] = {30} Where [id] = {31}",
                tbName.Text.Replace("'", "''"), cbThermo.Checked ? 1 : 0, cbAlcohol.Checked ? 1 : 0, cbThresholdThermoUp.Checked ? 1 : 0, nudThresholdThermoUp.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdThermoUp1.Checked ? 1 : 0, nudThresholdThermoUp1.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdThermoUp2.Checked ? 1 : 0, nudThresholdThermoUp2.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdThermoDown.Checked ? 1 : 0, nudThresholdThermoDown.Value.ToString("F1", CultureInfo.InvariantCulture), 
                cbThresholdThermoDown1.Checked ? 1 : 0, nudThresholdThermoDown1.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdThermoDown2.Checked ? 1 : 0, nudThresholdThermoDown2.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdAlcoholUp.Checked ? 1 : 0, nudThresholdAlcoholUp.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdAlcoholUp1.Checked ? 1 : 0, nudThresholdAlcoholUp1.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdAlcoholUp2.Checked ? 1 : 0, nudThresholdAlcoholUp2.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdAlcoholDown.Checked ? 1 : 0, nudThresholdAlcoholDown.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdAlcoholDown1.Checked ? 1 : 0, nudThresholdAlcoholDown1.Value.ToString("F1", CultureInfo.InvariantCulture),
                cbThresholdAlcoholDown2.Checked ? 1 : 0, nudThresholdAlcoholDown2.Value.ToString("F1", CultureInfo.InvariantCulture),
                sensor.TableThermoAlco, sensor.TablePressure, cbSirena.Checked ? 1 : 0, cbSirenaCycle.Checked ? 1 : 0, sensor.Id);
            // Updates only the row whose [id] equals sensor.Id. An id with no row simply changes
            // nothing in the database, while the object has already been changed.
            sqlManager.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Fires every 10000 ms (10 s) and shows Celsius with two decimals in the current culture.
        /// For example, 78.456 is shown as 78.46, or as 78,46 under a comma-decimal culture.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            tbValue.Text = sensor.Celsius.ToString("F2");
        }

        /// <summary>
        /// Keeps the rule that a spinner is editable only when both the master box and its own
        /// threshold box are checked. Unchecking alcohol turns off all six spinners, and checking
        /// it again brings back only those whose threshold box is still ticked. Both table lists
        /// follow the master box alone.
        /// </summary>
        private void cbAlcohol_CheckedChanged(object sender, EventArgs e)
        {
            cbThresholdAlcoholUp.Enabled = cbAlcohol.Checked;
            nudThresholdAlcoholUp.Enabled = cbAlcohol.Checked && cbThresholdAlcoholUp.Checked;
            cbThresholdAlcoholUp1.Enabled = cbAlcohol.Checked;
            nudThresholdAlcoholUp1.Enabled = cbAlcohol.Checked && cbThresholdAlcoholUp1.Checked;
            cbThresholdAlcoholUp2.Enabled = cbAlcohol.Checked;
            nudThresholdAlcoholUp2.Enabled = cbAlcohol.Checked && cbThresholdAlcoholUp2.Checked;
            cbThresholdAlcoholDown.Enabled = cbAlcohol.Checked;
            nudThresholdAlcoholDown.Enabled = cbAlcohol.Checked && cbThresholdAlcoholDown.Checked;
            cbThresholdAlcoholDown1.Enabled = cbAlcohol.Checked;
            nudThresholdAlcoholDown1.Enabled = cbAlcohol.Checked && cbThresholdAlcoholDown1.Checked;
            cbThresholdAlcoholDown2.Enabled = cbAlcohol.Checked;
            nudThresholdAlcoholDown2.Enabled = cbAlcohol.Checked && cbThresholdAlcoholDown2.Checked;
            cbThermoAlcoTable.Enabled = cbAlcohol.Checked;
            cbPressureTable.Enabled = cbAlcohol.Checked;
        }

        /// <summary>
        /// Temperature counterpart of cbAlcohol_CheckedChanged with the same rule. There are no
        /// table lists on this side to toggle.
        /// </summary>
        private void cbThermo_CheckedChanged(object sender, EventArgs e)
        {
            cbThresholdThermoUp.Enabled = cbThermo.Checked;
            nudThresholdThermoUp.Enabled = cbThermo.Checked && cbThresholdThermoUp.Checked;
            cbThresholdThermoUp1.Enabled = cbThermo.Checked;
            nudThresholdThermoUp1.Enabled = cbThermo.Checked && cbThresholdThermoUp1.Checked;
            cbThresholdThermoUp2.Enabled = cbThermo.Checked;
            nudThresholdThermoUp2.Enabled = cbThermo.Checked && cbThresholdThermoUp2.Checked;
            cbThresholdThermoDown.Enabled = cbThermo.Checked;
            nudThresholdThermoDown.Enabled = cbThermo.Checked && cbThresholdThermoDown.Checked;
            cbThresholdThermoDown1.Enabled = cbThermo.Checked;
            nudThresholdThermoDown1.Enabled = cbThermo.Checked && cbThresholdThermoDown1.Checked;
            cbThresholdThermoDown2.Enabled = cbThermo.Checked;
            nudThresholdThermoDown2.Enabled = cbThermo.Checked && cbThresholdThermoDown2.Checked;
        }

        /// <summary>
        /// The designer wires the Up, Up1 and Up2 temperature checkboxes to this one handler, so it
        /// ignores sender and recomputes all three spinners.
        /// </summary>
        private void cbThresholdThermoUp_CheckedChanged(object sender, EventArgs e)
        {
            nudThresholdThermoUp.Enabled = cbThermo.Checked && cbThresholdThermoUp.Checked;
            nudThresholdThermoUp1.Enabled = cbThermo.Checked && cbThresholdThermoUp1.Checked;
            nudThresholdThermoUp2.Enabled = cbThermo.Checked && cbThresholdThermoUp2.Checked;
        }

        /// <summary>
        /// Shared by the three lower temperature threshold checkboxes. Like the upper handler, it
        /// recomputes all three spinners each time.
        /// </summary>
        private void cbThresholdThermoDown_CheckedChanged(object sender, EventArgs e)
        {
            nudThresholdThermoDown.Enabled = cbThermo.Checked && cbThresholdThermoDown.Checked;
            nudThresholdThermoDown1.Enabled = cbThermo.Checked && cbThresholdThermoDown1.Checked;
            nudThresholdThermoDown2.Enabled = cbThermo.Checked && cbThresholdThermoDown2.Checked;
        }

        /// <summary>
        /// Shared by the three upper alcohol threshold checkboxes, and gated by cbAlcohol instead
        /// of cbThermo.
        /// </summary>
        private void cbThresholdAlcoholUp_CheckedChanged(object sender, EventArgs e)
        {
            nudThresholdAlcoholUp.Enabled = cbAlcohol.Checked && cbThresholdAlcoholUp.Checked;
            nudThresholdAlcoholUp1.Enabled = cbAlcohol.Checked && cbThresholdAlcoholUp1.Checked;
            nudThresholdAlcoholUp2.Enabled = cbAlcohol.Checked && cbThresholdAlcoholUp2.Checked;
        }

        /// <summary>
        /// Shared by the three lower alcohol threshold checkboxes, following the same rule as the
        /// other threshold handlers.
        /// </summary>
        private void cbThresholdAlcoholDown_CheckedChanged(object sender, EventArgs e)
        {
            nudThresholdAlcoholDown.Enabled = cbAlcohol.Checked && cbThresholdAlcoholDown.Checked;
            nudThresholdAlcoholDown1.Enabled = cbAlcohol.Checked && cbThresholdAlcoholDown1.Checked;
            nudThresholdAlcoholDown2.Enabled = cbAlcohol.Checked && cbThresholdAlcoholDown2.Checked;
        }
    }
}
