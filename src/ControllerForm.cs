using System;
using System.Windows.Forms;

namespace SmartDistiller
{
    /// <summary>
    /// Карточка контроллера: uid, адрес, состояние, название и датчики. OK сохраняет название,
    /// "Удалить" после подтверждения закрывает форму с DialogResult.Abort, удаляет вызывающий.
    /// </summary>
    public class ControllerForm : Form
    {
        private SQLiteManager sqlManager;
        private Controller controller;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label lbUid;
        private Label lbAddress;
        private Label lbState;
        private TextBox tbName;
        private ListView lvSensors;
        private ColumnHeader chName;
        private ColumnHeader chUid;
        private ColumnHeader chChip;
        private Button btDelete;
        private Button btOK;
        private Button btCancel;

        private System.ComponentModel.IContainer components = null;

        public ControllerForm()
        {
            InitializeComponent();
        }

        public void InitializeController(SQLiteManager sql, Controller controller, WiFiManager wifi)
        {
            sqlManager = sql;
            this.controller = controller;
            lbUid.Text = controller.Uid;
            lbAddress.Text = controller.IpAddress;
            lbState.Text = controller.IsActive ? "Активен" : "Не активен";
            tbName.Text = controller.Name;
            LoadSensors();
        }

        private void LoadSensors()
        {
            lvSensors.Items.Clear();
            foreach (Sensor sensor in controller.Sensors)
            {
                ListViewItem li = lvSensors.Items.Add(sensor.Name);
                li.SubItems.Add(sensor.Code);
                li.SubItems.Add(sensor.Chip);
                li.Tag = sensor;
            }
        }

        // Настройки датчика; единственный путь к датчику, у которого нет Display
        private void lvSensors_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvSensors.SelectedItems.Count > 0)
            {
                SensorForm sf = new SensorForm();
                sf.InitializeSensor(lvSensors.SelectedItems[0].Tag as Sensor, sqlManager);
                sf.ShowDialog();
                LoadSensors();
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            controller.Name = tbName.Text;
            sqlManager.ExecuteNonQuery("Update [controllers] Set [name] = @name Where [uid] = @uid",
                new System.Data.SQLite.SQLiteParameter("@name", controller.Name),
                new System.Data.SQLite.SQLiteParameter("@uid", controller.Uid));
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(string.Format("Будет удалён контроллер {0} и его датчики, Вы уверены?", controller.Name), "Удаление", MessageBoxButtons.YesNo) == DialogResult.Yes)
                DialogResult = DialogResult.Abort;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbUid = new System.Windows.Forms.Label();
            this.lbAddress = new System.Windows.Forms.Label();
            this.lbState = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lvSensors = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chUid = new System.Windows.Forms.ColumnHeader();
            this.chChip = new System.Windows.Forms.ColumnHeader();
            this.btDelete = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "UID:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Адрес:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 65);
            this.label3.Name = "label3";
            this.label3.Text = "Состояние:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Название:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 120);
            this.label5.Name = "label5";
            this.label5.Text = "Датчики:";
            // 
            // lbUid
            // 
            this.lbUid.AutoSize = true;
            this.lbUid.Location = new System.Drawing.Point(100, 15);
            this.lbUid.Name = "lbUid";
            // 
            // lbAddress
            // 
            this.lbAddress.AutoSize = true;
            this.lbAddress.Location = new System.Drawing.Point(100, 40);
            this.lbAddress.Name = "lbAddress";
            // 
            // lbState
            // 
            this.lbState.AutoSize = true;
            this.lbState.Location = new System.Drawing.Point(100, 65);
            this.lbState.Name = "lbState";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(100, 90);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(260, 20);
            this.tbName.TabIndex = 0;
            // 
            // lvSensors
            // 
            this.lvSensors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chUid,
            this.chChip});
            this.lvSensors.FullRowSelect = true;
            this.lvSensors.HideSelection = false;
            this.lvSensors.Location = new System.Drawing.Point(12, 138);
            this.lvSensors.MultiSelect = false;
            this.lvSensors.Name = "lvSensors";
            this.lvSensors.Size = new System.Drawing.Size(348, 150);
            this.lvSensors.TabIndex = 1;
            this.lvSensors.View = System.Windows.Forms.View.Details;
            this.lvSensors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvSensors_MouseDoubleClick);
            // 
            // chName
            // 
            this.chName.Text = "Название";
            this.chName.Width = 140;
            // 
            // chUid
            // 
            this.chUid.Text = "UID";
            this.chUid.Width = 130;
            // 
            // chChip
            // 
            this.chChip.Text = "Тип";
            this.chChip.Width = 70;
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(12, 300);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(75, 23);
            this.btDelete.TabIndex = 2;
            this.btDelete.Text = "Удалить";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(204, 300);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(285, 300);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Отмена";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // ControllerForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(372, 335);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbUid);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lvSensors);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControllerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Контроллер";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
