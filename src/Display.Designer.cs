using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartDistiller
{
    partial class Display
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Display));
            this.lbThermo = new System.Windows.Forms.Label();
            this.lbAlcohol = new System.Windows.Forms.Label();
            this.ssaAlcohol = new SevenSegmentArray();
            this.ssaThermo = new SevenSegmentArray();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lbControllerName = new System.Windows.Forms.ToolStripLabel();
            this.lbSensorName = new System.Windows.Forms.ToolStripLabel();
            this.btThresholdUp = new System.Windows.Forms.ToolStripButton();
            this.btThresholdDown = new System.Windows.Forms.ToolStripButton();
            this.btEdit = new System.Windows.Forms.ToolStripButton();
            this.timerDisplay = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbThermo
            // 
            this.lbThermo.AutoSize = true;
            this.lbThermo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbThermo.ForeColor = System.Drawing.Color.White;
            this.lbThermo.Location = new System.Drawing.Point(3, 163);
            this.lbThermo.Name = "lbThermo";
            this.lbThermo.Size = new System.Drawing.Size(132, 20);
            this.lbThermo.TabIndex = 2;
            this.lbThermo.Text = "Температура, °С";
            // 
            // lbAlcohol
            // 
            this.lbAlcohol.AutoSize = true;
            this.lbAlcohol.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAlcohol.ForeColor = System.Drawing.Color.White;
            this.lbAlcohol.Location = new System.Drawing.Point(319, 163);
            this.lbAlcohol.Name = "lbAlcohol";
            this.lbAlcohol.Size = new System.Drawing.Size(104, 20);
            this.lbAlcohol.TabIndex = 2;
            this.lbAlcohol.Text = "Алкоголь, %";
            // 
            // ssaAlcohol
            // 
            this.ssaAlcohol.ArrayCount = 5;
            this.ssaAlcohol.ColorBackground = System.Drawing.Color.Black;
            this.ssaAlcohol.ColorDark = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.ssaAlcohol.ColorLight = System.Drawing.Color.Cyan;
            this.ssaAlcohol.DecimalShow = true;
            this.ssaAlcohol.ElementPadding = new System.Windows.Forms.Padding(10, 8, 8, 8);
            this.ssaAlcohol.ElementWidth = 10;
            this.ssaAlcohol.ItalicFactor = -0.1F;
            this.ssaAlcohol.Location = new System.Drawing.Point(323, 39);
            this.ssaAlcohol.Name = "ssaAlcohol";
            this.ssaAlcohol.Size = new System.Drawing.Size(310, 121);
            this.ssaAlcohol.TabIndex = 1;
            this.ssaAlcohol.TabStop = false;
            this.ssaAlcohol.Value = "";
            // 
            // ssaThermo
            // 
            this.ssaThermo.ArrayCount = 5;
            this.ssaThermo.BackColor = System.Drawing.Color.DimGray;
            this.ssaThermo.ColorBackground = System.Drawing.Color.Black;
            this.ssaThermo.ColorDark = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.ssaThermo.ColorLight = System.Drawing.Color.Lime;
            this.ssaThermo.DecimalShow = true;
            this.ssaThermo.ElementPadding = new System.Windows.Forms.Padding(10, 8, 8, 8);
            this.ssaThermo.ElementWidth = 10;
            this.ssaThermo.Enabled = false;
            this.ssaThermo.ItalicFactor = -0.1F;
            this.ssaThermo.Location = new System.Drawing.Point(7, 39);
            this.ssaThermo.Name = "ssaThermo";
            this.ssaThermo.Size = new System.Drawing.Size(310, 121);
            this.ssaThermo.TabIndex = 1;
            this.ssaThermo.TabStop = false;
            this.ssaThermo.Value = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbControllerName,
            this.lbSensorName,
            this.btThresholdUp,
            this.btThresholdDown,
            this.btEdit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(644, 31);
            this.toolStrip1.TabIndex = 4;
            // 
            // lbControllerName
            // 
            this.lbControllerName.AutoSize = false;
            this.lbControllerName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbControllerName.Name = "lbControllerName";
            this.lbControllerName.Size = new System.Drawing.Size(265, 22);
            this.lbControllerName.Text = "Новый контроллер";
            this.lbControllerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSensorName
            // 
            this.lbSensorName.AutoSize = false;
            this.lbSensorName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbSensorName.Name = "lbSensorName";
            this.lbSensorName.Size = new System.Drawing.Size(265, 22);
            this.lbSensorName.Text = "Новый датчик";
            this.lbSensorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btThresholdUp
            // 
            this.btThresholdUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btThresholdUp.Image = ((System.Drawing.Image)(resources.GetObject("btThresholdUp.Image")));
            this.btThresholdUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btThresholdUp.Name = "btThresholdUp";
            this.btThresholdUp.Size = new System.Drawing.Size(28, 28);
            this.btThresholdUp.Text = "Превышение порога";
            this.btThresholdUp.Click += new System.EventHandler(this.btThresholdUp_Click);
            // 
            // btThresholdDown
            // 
            this.btThresholdDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btThresholdDown.Image = ((System.Drawing.Image)(resources.GetObject("btThresholdDown.Image")));
            this.btThresholdDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btThresholdDown.Name = "btThresholdDown";
            this.btThresholdDown.Size = new System.Drawing.Size(28, 28);
            this.btThresholdDown.Text = "Ниже порога";
            this.btThresholdDown.Click += new System.EventHandler(this.btThresholdDown_Click);
            // 
            // btEdit
            // 
            this.btEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btEdit.Image = ((System.Drawing.Image)(resources.GetObject("btEdit.Image")));
            this.btEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(28, 28);
            this.btEdit.Text = "Редактировать";
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // timerDisplay
            // 
            this.timerDisplay.Interval = 500;
            this.timerDisplay.Tick += new System.EventHandler(this.timerDisplay_Tick);
            // 
            // Display
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lbAlcohol);
            this.Controls.Add(this.lbThermo);
            this.Controls.Add(this.ssaAlcohol);
            this.Controls.Add(this.ssaThermo);
            this.Name = "Display";
            this.Size = new System.Drawing.Size(644, 187);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private SevenSegmentArray ssaThermo;
        private SevenSegmentArray ssaAlcohol;
        private Label lbThermo;
        private Label lbAlcohol;
        private ToolStrip toolStrip1;
        private ToolStripLabel lbControllerName;
        private ToolStripLabel lbSensorName;
        private ToolStripButton btEdit;
        private System.Windows.Forms.ToolStripButton btThresholdUp;
        private System.Windows.Forms.ToolStripButton btThresholdDown;
        private Timer timerDisplay;
    }
}
