namespace SmartDistiller {
    partial class MainForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslSsid = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSignal = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbScanProgressLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbScanProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslPressure = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbHomeWiFi = new System.Windows.Forms.ToolStripButton();
            this.tsbNetworks = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btTables = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btOpenWeather = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvControllers = new System.Windows.Forms.ListView();
            this.cmControllers = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmEditController = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ilControllerState = new System.Windows.Forms.ImageList(this.components);
            this.pnDisplay = new System.Windows.Forms.Panel();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.timerWeather = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.cmControllers.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslSsid,
            this.tsslSignal,
            this.tspbScanProgressLabel,
            this.tspbScanProgress,
            this.tsslPressure});
            this.statusStrip1.Location = new System.Drawing.Point(0, 600);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(900, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslSsid
            // 
            this.tsslSsid.AutoSize = false;
            this.tsslSsid.Name = "tsslSsid";
            this.tsslSsid.Size = new System.Drawing.Size(150, 17);
            // 
            // tsslSignal
            // 
            this.tsslSignal.AutoSize = false;
            this.tsslSignal.Name = "tsslSignal";
            this.tsslSignal.Size = new System.Drawing.Size(100, 17);
            // 
            // tspbScanProgressLabel
            // 
            this.tspbScanProgressLabel.Name = "tspbScanProgressLabel";
            this.tspbScanProgressLabel.Size = new System.Drawing.Size(67, 17);
            this.tspbScanProgressLabel.Text = "Сканирую:";
            this.tspbScanProgressLabel.Visible = false;
            // 
            // tspbScanProgress
            // 
            this.tspbScanProgress.Name = "tspbScanProgress";
            this.tspbScanProgress.Size = new System.Drawing.Size(100, 16);
            this.tspbScanProgress.Step = 1;
            this.tspbScanProgress.Visible = false;
            // 
            // tsslPressure
            // 
            this.tsslPressure.Name = "tsslPressure";
            this.tsslPressure.Size = new System.Drawing.Size(0, 17);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHomeWiFi,
            this.tsbNetworks,
            this.toolStripSeparator1,
            this.tsbUpdate,
            this.toolStripSeparator2,
            this.btTables,
            this.toolStripSeparator3,
            this.btOpenWeather,
            this.toolStripSeparator4,
            this.btAbout,
            this.toolStripSeparator5});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(900, 39);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "toolStrip";
            // 
            // tsbHomeWiFi
            // 
            this.tsbHomeWiFi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHomeWiFi.Image = ((System.Drawing.Image)(resources.GetObject("tsbHomeWiFi.Image")));
            this.tsbHomeWiFi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHomeWiFi.Name = "tsbHomeWiFi";
            this.tsbHomeWiFi.Size = new System.Drawing.Size(36, 36);
            this.tsbHomeWiFi.Text = "Домашняя сеть WiFi";
            this.tsbHomeWiFi.Click += new System.EventHandler(this.tsbHomeWiFi_Click);
            // 
            // tsbNetworks
            // 
            this.tsbNetworks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNetworks.Image = ((System.Drawing.Image)(resources.GetObject("tsbNetworks.Image")));
            this.tsbNetworks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNetworks.Name = "tsbNetworks";
            this.tsbNetworks.Size = new System.Drawing.Size(36, 36);
            this.tsbNetworks.Text = "Подсети";
            this.tsbNetworks.Click += new System.EventHandler(this.tsbNetworks_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbUpdate
            // 
            this.tsbUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUpdate.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpdate.Image")));
            this.tsbUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpdate.Name = "tsbUpdate";
            this.tsbUpdate.Size = new System.Drawing.Size(36, 36);
            this.tsbUpdate.Text = "Обновить";
            this.tsbUpdate.Click += new System.EventHandler(this.tsbUpdate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // btTables
            // 
            this.btTables.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btTables.Image = ((System.Drawing.Image)(resources.GetObject("btTables.Image")));
            this.btTables.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btTables.Name = "btTables";
            this.btTables.Size = new System.Drawing.Size(36, 36);
            this.btTables.Text = "Таблицы";
            this.btTables.Click += new System.EventHandler(this.btTables_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // btOpenWeather
            // 
            this.btOpenWeather.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btOpenWeather.Image = ((System.Drawing.Image)(resources.GetObject("btOpenWeather.Image")));
            this.btOpenWeather.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOpenWeather.Name = "btOpenWeather";
            this.btOpenWeather.Size = new System.Drawing.Size(36, 36);
            this.btOpenWeather.Text = "Настройки OpenWeather";
            this.btOpenWeather.Click += new System.EventHandler(this.btOpenWeather_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // btAbout
            // 
            this.btAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btAbout.Image = ((System.Drawing.Image)(resources.GetObject("btAbout.Image")));
            this.btAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAbout.Name = "btAbout";
            this.btAbout.Size = new System.Drawing.Size(36, 36);
            this.btAbout.Text = "О программе";
            this.btAbout.Click += new System.EventHandler(this.btAbout_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 39);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvControllers);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnDisplay);
            this.splitContainer1.Size = new System.Drawing.Size(900, 561);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 2;
            // 
            // lvControllers
            // 
            this.lvControllers.BackColor = System.Drawing.SystemColors.Window;
            this.lvControllers.ContextMenuStrip = this.cmControllers;
            this.lvControllers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvControllers.LargeImageList = this.ilControllerState;
            this.lvControllers.Location = new System.Drawing.Point(0, 0);
            this.lvControllers.MultiSelect = false;
            this.lvControllers.Name = "lvControllers";
            this.lvControllers.Size = new System.Drawing.Size(250, 561);
            this.lvControllers.TabIndex = 0;
            this.lvControllers.UseCompatibleStateImageBehavior = false;
            this.lvControllers.View = System.Windows.Forms.View.Tile;
            this.lvControllers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvControllers_MouseDoubleClick);
            // 
            // cmControllers
            // 
            this.cmControllers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditController,
            this.toolStripMenuItem1,
            this.tsmDisconnect,
            this.tsmConnect,
            this.toolStripMenuItem2,
            this.tsmDelete});
            this.cmControllers.Name = "cmControllers";
            this.cmControllers.Size = new System.Drawing.Size(243, 104);
            this.cmControllers.Opening += new System.ComponentModel.CancelEventHandler(this.cmControllers_Opening);
            // 
            // tsmEditController
            // 
            this.tsmEditController.Name = "tsmEditController";
            this.tsmEditController.Size = new System.Drawing.Size(242, 22);
            this.tsmEditController.Text = "Редактировать";
            this.tsmEditController.Click += new System.EventHandler(this.tsmEditController_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(239, 6);
            // 
            // tsmDisconnect
            // 
            this.tsmDisconnect.Name = "tsmDisconnect";
            this.tsmDisconnect.Size = new System.Drawing.Size(242, 22);
            this.tsmDisconnect.Text = "Отключить от домашней сети";
            this.tsmDisconnect.Click += new System.EventHandler(this.tsmDisconnect_Click);
            // 
            // tsmConnect
            // 
            this.tsmConnect.Name = "tsmConnect";
            this.tsmConnect.Size = new System.Drawing.Size(242, 22);
            this.tsmConnect.Text = "Подключить к домашней сети";
            this.tsmConnect.Click += new System.EventHandler(this.tsmConnect_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(239, 6);
            // 
            // tsmDelete
            // 
            this.tsmDelete.Name = "tsmDelete";
            this.tsmDelete.Size = new System.Drawing.Size(242, 22);
            this.tsmDelete.Text = "Удалить";
            this.tsmDelete.Click += new System.EventHandler(this.tsmDelete_Click);
            // 
            // ilControllerState
            // 
            this.ilControllerState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilControllerState.ImageStream")));
            this.ilControllerState.TransparentColor = System.Drawing.Color.Transparent;
            this.ilControllerState.Images.SetKeyName(0, "off.png");
            this.ilControllerState.Images.SetKeyName(1, "on.png");
            // 
            // pnDisplay
            // 
            this.pnDisplay.AutoScroll = true;
            this.pnDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.pnDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnDisplay.Location = new System.Drawing.Point(0, 0);
            this.pnDisplay.Name = "pnDisplay";
            this.pnDisplay.Size = new System.Drawing.Size(646, 561);
            this.pnDisplay.TabIndex = 0;
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 5000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // timerWeather
            // 
            this.timerWeather.Enabled = true;
            this.timerWeather.Interval = 3600000;
            this.timerWeather.Tick += new System.EventHandler(this.timerWeather_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 622);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartHomeDistiller";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.cmControllers.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton tsbHomeWiFi;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView lvControllers;
        private System.Windows.Forms.ImageList ilControllerState;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ToolStripStatusLabel tsslSsid;
        private System.Windows.Forms.ToolStripStatusLabel tsslSignal;
        private System.Windows.Forms.ToolStripProgressBar tspbScanProgress;
        private System.Windows.Forms.ToolStripStatusLabel tspbScanProgressLabel;
        private System.Windows.Forms.ToolStripButton tsbUpdate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ContextMenuStrip cmControllers;
        private System.Windows.Forms.ToolStripMenuItem tsmEditController;
        private System.Windows.Forms.ToolStripMenuItem tsmDisconnect;
        private System.Windows.Forms.ToolStripMenuItem tsmConnect;
        private System.Windows.Forms.ToolStripButton tsbNetworks;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmDelete;
        private System.Windows.Forms.Panel pnDisplay;
        private System.Windows.Forms.ToolStripButton btTables;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btOpenWeather;
        private System.Windows.Forms.ToolStripStatusLabel tsslPressure;
        private System.Windows.Forms.Timer timerWeather;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    }
}
