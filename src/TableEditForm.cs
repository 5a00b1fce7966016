/*
 * Dialog for creating or editing one row of [tables]: its name and a type chosen from
 * [table_types]. The constructor loads the types before the row, because LoadTable selects the
 * combo item by comparing ids with items already loaded. An id of 0 means a new table: Save
 * inserts it and keeps the new id, readable through Id; otherwise Save updates the row. The Save
 * button is not wired to Save here and only returns DialogResult.OK, so the caller calls Save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDistiller
{
    public class TableEditForm : Form
    {
        private SQLiteManager sqlManager;
        private long id;
        private Label label1;
        private TextBox tbName;
        private ComboBox cbType;
        private Label label2;
        private Button btSave;
        private Button btCancel;

        public long Id { get { return id; } }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        public TableEditForm(SQLiteManager sql, long id)
        {
            InitializeComponent();
            // The Idle handler rechecks the Save button after messages are processed. Dispose
            // unhooks it, since the static event would otherwise keep the form referenced.
            Application.Idle += Application_Idle;

            this.sqlManager = sql;
            this.id = id;
            LoadTypes();
            LoadTable(id);
        }

        void Application_Idle(object sender, EventArgs e)
        {
            btSave.Enabled = (cbType.SelectedItem != null) && (!string.IsNullOrEmpty(tbName.Text));
        }

        private void LoadTable(long id)
        {
            tbName.Text = "";

            // When no row has this id, as with 0, the name stays empty and no type is selected, so
            // Save stays disabled until both are filled in.
            var dt = sqlManager.Query(string.Format(@"SELECT [type], [name] FROM [tables] WHERE id = {0}", id));
            if (dt.Rows.Count > 0)
            {
                var dr = dt.Rows[0];
                var type_id = Convert.ToInt64(dr["type"]);
                tbName.Text = Convert.ToString(dr["name"]);
                // An id that matches no item leaves the combo box unselected.
                foreach (TableType item in cbType.Items)
                {
                    if (item.id == type_id)
                        cbType.SelectedItem = item;
                }
            }
        }

        private void LoadTypes()
        {
            cbType.Items.Clear();

            var dt = sqlManager.Query(@"SELECT [id], [name] FROM [table_types]");
            foreach (DataRow dr in dt.Rows)
            {
                var item = new TableType(dr);
                cbType.Items.Add(item);
            }
        }

        public void Save()
        {
            // This assumes a type is selected, which is the only case in which the Save button is
            // enabled.
            var table_type = cbType.SelectedItem as TableType;
            if (id == 0)
            { // new table
                var query = string.Format("INSERT INTO [tables] ([type], [name]) VALUES ({0}, @name)", table_type.id);
                // The new row's id replaces 0, so a later Save updates this row instead of
                // inserting another. If the insert fails, id stays 0.
                id = sqlManager.ExecuteNonQuery(query, new System.Data.SQLite.SQLiteParameter("@name", tbName.Text));
            }
            else
            { // exist table
                var query = string.Format("UPDATE [tables] SET [type] = {0}, [name] = @name WHERE id = {1}",
                    table_type.id, id);
                sqlManager.ExecuteNonQuery(query, new System.Data.SQLite.SQLiteParameter("@name", tbName.Text));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.Idle -= Application_Idle;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Наименование";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(120, 6);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(370, 20);
            this.tbName.TabIndex = 1;
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(120, 32);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(370, 21);
            this.cbType.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Тип";
            // 
            // btSave
            // 
            this.btSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btSave.Location = new System.Drawing.Point(415, 59);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 3;
            this.btSave.Text = "Сохранить";
            this.btSave.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(334, 59);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Отмена";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // TableEditForm
            // 
            this.AcceptButton = this.btSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(502, 88);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Редактирование таблицы";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private class TableType
        {
            public long id;
            public string name;

            public TableType(DataRow dr)
            {
                id = Convert.ToInt64(dr["id"]);
                name = Convert.ToString(dr["name"]);
            }

            public override string ToString()
            {
                return name;
            }
        }
    }
}
