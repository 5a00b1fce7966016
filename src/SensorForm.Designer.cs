using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SmartDistiller
{
    public partial class SensorForm : Form
    {
        private IContainer components = null;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.tbType = new System.Windows.Forms.TextBox();
            this.tbUid = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.cbThermo = new System.Windows.Forms.CheckBox();
            this.cbAlcohol = new System.Windows.Forms.CheckBox();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.cbThresholdThermoUp = new System.Windows.Forms.CheckBox();
            this.cbThresholdThermoDown = new System.Windows.Forms.CheckBox();
            this.nudThresholdThermoUp = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdThermoDown = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdAlcoholUp = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdAlcoholDown = new System.Windows.Forms.NumericUpDown();
            this.cbThresholdAlcoholUp = new System.Windows.Forms.CheckBox();
            this.cbThresholdAlcoholDown = new System.Windows.Forms.CheckBox();
            this.cbSirena = new System.Windows.Forms.CheckBox();
            this.nudThresholdThermoUp1 = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdThermoDown1 = new System.Windows.Forms.NumericUpDown();
            this.cbThresholdThermoUp1 = new System.Windows.Forms.CheckBox();
            this.cbThresholdThermoDown1 = new System.Windows.Forms.CheckBox();
            this.nudThresholdThermoUp2 = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdThermoDown2 = new System.Windows.Forms.NumericUpDown();
            this.cbThresholdThermoUp2 = new System.Windows.Forms.CheckBox();
            this.cbThresholdThermoDown2 = new System.Windows.Forms.CheckBox();
            this.nudThresholdAlcoholUp1 = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdAlcoholDown1 = new System.Windows.Forms.NumericUpDown();
            this.cbThresholdAlcoholUp1 = new System.Windows.Forms.CheckBox();
            this.cbThresholdAlcoholDown1 = new System.Windows.Forms.CheckBox();
            this.nudThresholdAlcoholUp2 = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdAlcoholDown2 = new System.Windows.Forms.NumericUpDown();
            this.cbThresholdAlcoholUp2 = new System.Windows.Forms.CheckBox();
            this.cbThresholdAlcoholDown2 = new System.Windows.Forms.CheckBox();
            this.cbThermoAlcoTable = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbPressureTable = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbSirenaCycle = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoUp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoUp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholUp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholUp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholDown2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Тип датчика";
            // 
            // tbType
            // 
            this.tbType.Location = new System.Drawing.Point(138, 6);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new System.Drawing.Size(296, 20);
            this.tbType.TabIndex = 1;
            this.tbType.TabStop = false;
            // 
            // tbUid
            // 
            this.tbUid.Location = new System.Drawing.Point(138, 32);
            this.tbUid.Name = "tbUid";
            this.tbUid.ReadOnly = true;
            this.tbUid.Size = new System.Drawing.Size(296, 20);
            this.tbUid.TabIndex = 3;
            this.tbUid.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Уникальный ID";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(138, 58);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(296, 20);
            this.tbName.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Наименование";
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(138, 84);
            this.tbValue.Name = "tbValue";
            this.tbValue.ReadOnly = true;
            this.tbValue.Size = new System.Drawing.Size(296, 20);
            this.tbValue.TabIndex = 7;
            this.tbValue.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Текущая температура";
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(359, 540);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 8;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // cbThermo
            // 
            this.cbThermo.AutoSize = true;
            this.cbThermo.Location = new System.Drawing.Point(15, 113);
            this.cbThermo.Name = "cbThermo";
            this.cbThermo.Size = new System.Drawing.Size(155, 17);
            this.cbThermo.TabIndex = 9;
            this.cbThermo.Text = "Отображать температуру";
            this.cbThermo.UseVisualStyleBackColor = true;
            this.cbThermo.CheckedChanged += new System.EventHandler(this.cbThermo_CheckedChanged);
            // 
            // cbAlcohol
            // 
            this.cbAlcohol.AutoSize = true;
            this.cbAlcohol.Location = new System.Drawing.Point(15, 278);
            this.cbAlcohol.Name = "cbAlcohol";
            this.cbAlcohol.Size = new System.Drawing.Size(138, 17);
            this.cbAlcohol.TabIndex = 10;
            this.cbAlcohol.Text = "Отображать алкоголь";
            this.cbAlcohol.UseVisualStyleBackColor = true;
            this.cbAlcohol.CheckedChanged += new System.EventHandler(this.cbAlcohol_CheckedChanged);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 10000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // cbThresholdThermoUp
            // 
            this.cbThresholdThermoUp.AutoSize = true;
            this.cbThresholdThermoUp.Location = new System.Drawing.Point(255, 112);
            this.cbThresholdThermoUp.Name = "cbThresholdThermoUp";
            this.cbThresholdThermoUp.Size = new System.Drawing.Size(101, 17);
            this.cbThresholdThermoUp.TabIndex = 14;
            this.cbThresholdThermoUp.Text = "Порог верхний";
            this.cbThresholdThermoUp.UseVisualStyleBackColor = true;
            this.cbThresholdThermoUp.CheckedChanged += new System.EventHandler(this.cbThresholdThermoUp_CheckedChanged);
            // 
            // cbThresholdThermoDown
            // 
            this.cbThresholdThermoDown.AutoSize = true;
            this.cbThresholdThermoDown.Location = new System.Drawing.Point(255, 135);
            this.cbThresholdThermoDown.Name = "cbThresholdThermoDown";
            this.cbThresholdThermoDown.Size = new System.Drawing.Size(98, 17);
            this.cbThresholdThermoDown.TabIndex = 14;
            this.cbThresholdThermoDown.Text = "Порог нижний";
            this.cbThresholdThermoDown.UseVisualStyleBackColor = true;
            this.cbThresholdThermoDown.CheckedChanged += new System.EventHandler(this.cbThresholdThermoDown_CheckedChanged);
            // 
            // nudThresholdThermoUp
            // 
            this.nudThresholdThermoUp.DecimalPlaces = 1;
            this.nudThresholdThermoUp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdThermoUp.Location = new System.Drawing.Point(367, 112);
            this.nudThresholdThermoUp.Name = "nudThresholdThermoUp";
            this.nudThresholdThermoUp.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdThermoUp.TabIndex = 13;
            // 
            // nudThresholdThermoDown
            // 
            this.nudThresholdThermoDown.DecimalPlaces = 1;
            this.nudThresholdThermoDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdThermoDown.Location = new System.Drawing.Point(367, 135);
            this.nudThresholdThermoDown.Name = "nudThresholdThermoDown";
            this.nudThresholdThermoDown.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdThermoDown.TabIndex = 13;
            // 
            // nudThresholdAlcoholUp
            // 
            this.nudThresholdAlcoholUp.DecimalPlaces = 1;
            this.nudThresholdAlcoholUp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdAlcoholUp.Location = new System.Drawing.Point(367, 278);
            this.nudThresholdAlcoholUp.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudThresholdAlcoholUp.Name = "nudThresholdAlcoholUp";
            this.nudThresholdAlcoholUp.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdAlcoholUp.TabIndex = 13;
            // 
            // nudThresholdAlcoholDown
            // 
            this.nudThresholdAlcoholDown.DecimalPlaces = 1;
            this.nudThresholdAlcoholDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdAlcoholDown.Location = new System.Drawing.Point(367, 301);
            this.nudThresholdAlcoholDown.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudThresholdAlcoholDown.Name = "nudThresholdAlcoholDown";
            this.nudThresholdAlcoholDown.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdAlcoholDown.TabIndex = 13;
            // 
            // cbThresholdAlcoholUp
            // 
            this.cbThresholdAlcoholUp.AutoSize = true;
            this.cbThresholdAlcoholUp.Location = new System.Drawing.Point(255, 278);
            this.cbThresholdAlcoholUp.Name = "cbThresholdAlcoholUp";
            this.cbThresholdAlcoholUp.Size = new System.Drawing.Size(101, 17);
            this.cbThresholdAlcoholUp.TabIndex = 14;
            this.cbThresholdAlcoholUp.Text = "Порог верхний";
            this.cbThresholdAlcoholUp.UseVisualStyleBackColor = true;
            this.cbThresholdAlcoholUp.CheckedChanged += new System.EventHandler(this.cbThresholdAlcoholUp_CheckedChanged);
            // 
            // cbThresholdAlcoholDown
            // 
            this.cbThresholdAlcoholDown.AutoSize = true;
            this.cbThresholdAlcoholDown.Location = new System.Drawing.Point(255, 301);
            this.cbThresholdAlcoholDown.Name = "cbThresholdAlcoholDown";
            this.cbThresholdAlcoholDown.Size = new System.Drawing.Size(98, 17);
            this.cbThresholdAlcoholDown.TabIndex = 14;
            this.cbThresholdAlcoholDown.Text = "Порог нижний";
            this.cbThresholdAlcoholDown.UseVisualStyleBackColor = true;
            this.cbThresholdAlcoholDown.CheckedChanged += new System.EventHandler(this.cbThresholdAlcoholDown_CheckedChanged);
            // 
            // cbSirena
            // 
            this.cbSirena.AutoSize = true;
            this.cbSirena.Location = new System.Drawing.Point(15, 135);
            this.cbSirena.Name = "cbSirena";
            this.cbSirena.Size = new System.Drawing.Size(63, 17);
            this.cbSirena.TabIndex = 15;
            this.cbSirena.Text = "Сирена";
            this.cbSirena.UseVisualStyleBackColor = true;
            // 
            // nudThresholdThermoUp1
            // 
            this.nudThresholdThermoUp1.DecimalPlaces = 1;
            this.nudThresholdThermoUp1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdThermoUp1.Location = new System.Drawing.Point(367, 163);
            this.nudThresholdThermoUp1.Name = "nudThresholdThermoUp1";
            this.nudThresholdThermoUp1.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdThermoUp1.TabIndex = 13;
            // 
            // nudThresholdThermoDown1
            // 
            this.nudThresholdThermoDown1.DecimalPlaces = 1;
            this.nudThresholdThermoDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdThermoDown1.Location = new System.Drawing.Point(367, 186);
            this.nudThresholdThermoDown1.Name = "nudThresholdThermoDown1";
            this.nudThresholdThermoDown1.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdThermoDown1.TabIndex = 13;
            // 
            // cbThresholdThermoUp1
            // 
            this.cbThresholdThermoUp1.AutoSize = true;
            this.cbThresholdThermoUp1.Location = new System.Drawing.Point(255, 163);
            this.cbThresholdThermoUp1.Name = "cbThresholdThermoUp1";
            this.cbThresholdThermoUp1.Size = new System.Drawing.Size(110, 17);
            this.cbThresholdThermoUp1.TabIndex = 14;
            this.cbThresholdThermoUp1.Text = "Порог верхний 1";
            this.cbThresholdThermoUp1.UseVisualStyleBackColor = true;
            this.cbThresholdThermoUp1.CheckedChanged += new System.EventHandler(this.cbThresholdThermoUp_CheckedChanged);
            // 
            // cbThresholdThermoDown1
            // 
            this.cbThresholdThermoDown1.AutoSize = true;
            this.cbThresholdThermoDown1.Location = new System.Drawing.Point(255, 186);
            this.cbThresholdThermoDown1.Name = "cbThresholdThermoDown1";
            this.cbThresholdThermoDown1.Size = new System.Drawing.Size(107, 17);
            this.cbThresholdThermoDown1.TabIndex = 14;
            this.cbThresholdThermoDown1.Text = "Порог нижний 1";
            this.cbThresholdThermoDown1.UseVisualStyleBackColor = true;
            this.cbThresholdThermoDown1.CheckedChanged += new System.EventHandler(this.cbThresholdThermoDown_CheckedChanged);
            // 
            // nudThresholdThermoUp2
            // 
            this.nudThresholdThermoUp2.DecimalPlaces = 1;
            this.nudThresholdThermoUp2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdThermoUp2.Location = new System.Drawing.Point(367, 215);
            this.nudThresholdThermoUp2.Name = "nudThresholdThermoUp2";
            this.nudThresholdThermoUp2.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdThermoUp2.TabIndex = 13;
            // 
            // nudThresholdThermoDown2
            // 
            this.nudThresholdThermoDown2.DecimalPlaces = 1;
            this.nudThresholdThermoDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdThermoDown2.Location = new System.Drawing.Point(367, 238);
            this.nudThresholdThermoDown2.Name = "nudThresholdThermoDown2";
            this.nudThresholdThermoDown2.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdThermoDown2.TabIndex = 13;
            // 
            // cbThresholdThermoUp2
            // 
            this.cbThresholdThermoUp2.AutoSize = true;
            this.cbThresholdThermoUp2.Location = new System.Drawing.Point(255, 215);
            this.cbThresholdThermoUp2.Name = "cbThresholdThermoUp2";
            this.cbThresholdThermoUp2.Size = new System.Drawing.Size(110, 17);
            this.cbThresholdThermoUp2.TabIndex = 14;
            this.cbThresholdThermoUp2.Text = "Порог верхний 2";
            this.cbThresholdThermoUp2.UseVisualStyleBackColor = true;
            this.cbThresholdThermoUp2.CheckedChanged += new System.EventHandler(this.cbThresholdThermoUp_CheckedChanged);
            // 
            // cbThresholdThermoDown2
            // 
            this.cbThresholdThermoDown2.AutoSize = true;
            this.cbThresholdThermoDown2.Location = new System.Drawing.Point(255, 238);
            this.cbThresholdThermoDown2.Name = "cbThresholdThermoDown2";
            this.cbThresholdThermoDown2.Size = new System.Drawing.Size(107, 17);
            this.cbThresholdThermoDown2.TabIndex = 14;
            this.cbThresholdThermoDown2.Text = "Порог нижний 2";
            this.cbThresholdThermoDown2.UseVisualStyleBackColor = true;
            this.cbThresholdThermoDown2.CheckedChanged += new System.EventHandler(this.cbThresholdThermoDown_CheckedChanged);
            // 
            // nudThresholdAlcoholUp1
            // 
            this.nudThresholdAlcoholUp1.DecimalPlaces = 1;
            this.nudThresholdAlcoholUp1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdAlcoholUp1.Location = new System.Drawing.Point(367, 329);
            this.nudThresholdAlcoholUp1.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudThresholdAlcoholUp1.Name = "nudThresholdAlcoholUp1";
            this.nudThresholdAlcoholUp1.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdAlcoholUp1.TabIndex = 13;
            // 
            // nudThresholdAlcoholDown1
            // 
            this.nudThresholdAlcoholDown1.DecimalPlaces = 1;
            this.nudThresholdAlcoholDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdAlcoholDown1.Location = new System.Drawing.Point(367, 352);
            this.nudThresholdAlcoholDown1.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudThresholdAlcoholDown1.Name = "nudThresholdAlcoholDown1";
            this.nudThresholdAlcoholDown1.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdAlcoholDown1.TabIndex = 13;
            // 
            // cbThresholdAlcoholUp1
            // 
            this.cbThresholdAlcoholUp1.AutoSize = true;
            this.cbThresholdAlcoholUp1.Location = new System.Drawing.Point(255, 329);
            this.cbThresholdAlcoholUp1.Name = "cbThresholdAlcoholUp1";
            this.cbThresholdAlcoholUp1.Size = new System.Drawing.Size(110, 17);
            this.cbThresholdAlcoholUp1.TabIndex = 14;
            this.cbThresholdAlcoholUp1.Text = "Порог верхний 1";
            this.cbThresholdAlcoholUp1.UseVisualStyleBackColor = true;
            this.cbThresholdAlcoholUp1.CheckedChanged += new System.EventHandler(this.cbThresholdAlcoholUp_CheckedChanged);
            // 
            // cbThresholdAlcoholDown1
            // 
            this.cbThresholdAlcoholDown1.AutoSize = true;
            this.cbThresholdAlcoholDown1.Location = new System.Drawing.Point(255, 352);
            this.cbThresholdAlcoholDown1.Name = "cbThresholdAlcoholDown1";
            this.cbThresholdAlcoholDown1.Size = new System.Drawing.Size(107, 17);
            this.cbThresholdAlcoholDown1.TabIndex = 14;
            this.cbThresholdAlcoholDown1.Text = "Порог нижний 1";
            this.cbThresholdAlcoholDown1.UseVisualStyleBackColor = true;
            this.cbThresholdAlcoholDown1.CheckedChanged += new System.EventHandler(this.cbThresholdAlcoholDown_CheckedChanged);
            // 
            // nudThresholdAlcoholUp2
            // 
            this.nudThresholdAlcoholUp2.DecimalPlaces = 1;
            this.nudThresholdAlcoholUp2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdAlcoholUp2.Location = new System.Drawing.Point(367, 380);
            this.nudThresholdAlcoholUp2.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudThresholdAlcoholUp2.Name = "nudThresholdAlcoholUp2";
            this.nudThresholdAlcoholUp2.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdAlcoholUp2.TabIndex = 13;
            // 
            // nudThresholdAlcoholDown2
            // 
            this.nudThresholdAlcoholDown2.DecimalPlaces = 1;
            this.nudThresholdAlcoholDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudThresholdAlcoholDown2.Location = new System.Drawing.Point(367, 403);
            this.nudThresholdAlcoholDown2.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudThresholdAlcoholDown2.Name = "nudThresholdAlcoholDown2";
            this.nudThresholdAlcoholDown2.Size = new System.Drawing.Size(67, 20);
            this.nudThresholdAlcoholDown2.TabIndex = 13;
            // 
            // cbThresholdAlcoholUp2
            // 
            this.cbThresholdAlcoholUp2.AutoSize = true;
            this.cbThresholdAlcoholUp2.Location = new System.Drawing.Point(255, 380);
            this.cbThresholdAlcoholUp2.Name = "cbThresholdAlcoholUp2";
            this.cbThresholdAlcoholUp2.Size = new System.Drawing.Size(110, 17);
            this.cbThresholdAlcoholUp2.TabIndex = 14;
            this.cbThresholdAlcoholUp2.Text = "Порог верхний 2";
            this.cbThresholdAlcoholUp2.UseVisualStyleBackColor = true;
            this.cbThresholdAlcoholUp2.CheckedChanged += new System.EventHandler(this.cbThresholdAlcoholUp_CheckedChanged);
            // 
            // cbThresholdAlcoholDown2
            // 
            this.cbThresholdAlcoholDown2.AutoSize = true;
            this.cbThresholdAlcoholDown2.Location = new System.Drawing.Point(255, 403);
            this.cbThresholdAlcoholDown2.Name = "cbThresholdAlcoholDown2";
            this.cbThresholdAlcoholDown2.Size = new System.Drawing.Size(107, 17);
            this.cbThresholdAlcoholDown2.TabIndex = 14;
            this.cbThresholdAlcoholDown2.Text = "Порог нижний 2";
            this.cbThresholdAlcoholDown2.UseVisualStyleBackColor = true;
            this.cbThresholdAlcoholDown2.CheckedChanged += new System.EventHandler(this.cbThresholdAlcoholDown_CheckedChanged);
            // 
            // cbThermoAlcoTable
            // 
            this.cbThermoAlcoTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThermoAlcoTable.FormattingEnabled = true;
            this.cbThermoAlcoTable.Location = new System.Drawing.Point(15, 449);
            this.cbThermoAlcoTable.Name = "cbThermoAlcoTable";
            this.cbThermoAlcoTable.Size = new System.Drawing.Size(419, 21);
            this.cbThermoAlcoTable.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 428);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(262, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Таблица пересчета температуры в спиртуозность";
            // 
            // cbPressureTable
            // 
            this.cbPressureTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPressureTable.FormattingEnabled = true;
            this.cbPressureTable.Location = new System.Drawing.Point(15, 500);
            this.cbPressureTable.Name = "cbPressureTable";
            this.cbPressureTable.Size = new System.Drawing.Size(419, 21);
            this.cbPressureTable.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 479);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(351, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Таблица корректировки в зависимости от атмосферного давления";
            // 
            // cbSirenaCycle
            // 
            this.cbSirenaCycle.AutoSize = true;
            this.cbSirenaCycle.Location = new System.Drawing.Point(90, 135);
            this.cbSirenaCycle.Name = "cbSirenaCycle";
            this.cbSirenaCycle.Size = new System.Drawing.Size(130, 17);
            this.cbSirenaCycle.TabIndex = 15;
            this.cbSirenaCycle.Text = "Зацикливать сирену";
            this.cbSirenaCycle.UseVisualStyleBackColor = true;
            // 
            // SensorForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 575);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbPressureTable);
            this.Controls.Add(this.cbThermoAlcoTable);
            this.Controls.Add(this.cbSirenaCycle);
            this.Controls.Add(this.cbSirena);
            this.Controls.Add(this.cbThresholdAlcoholDown2);
            this.Controls.Add(this.cbThresholdAlcoholUp2);
            this.Controls.Add(this.cbThresholdAlcoholDown1);
            this.Controls.Add(this.cbThresholdAlcoholUp1);
            this.Controls.Add(this.cbThresholdAlcoholDown);
            this.Controls.Add(this.cbThresholdAlcoholUp);
            this.Controls.Add(this.cbThresholdThermoDown2);
            this.Controls.Add(this.cbThresholdThermoUp2);
            this.Controls.Add(this.cbThresholdThermoDown1);
            this.Controls.Add(this.cbThresholdThermoUp1);
            this.Controls.Add(this.cbThresholdThermoDown);
            this.Controls.Add(this.nudThresholdAlcoholDown2);
            this.Controls.Add(this.cbThresholdThermoUp);
            this.Controls.Add(this.nudThresholdAlcoholDown1);
            this.Controls.Add(this.nudThresholdThermoDown2);
            this.Controls.Add(this.nudThresholdAlcoholDown);
            this.Controls.Add(this.nudThresholdAlcoholUp2);
            this.Controls.Add(this.nudThresholdThermoDown1);
            this.Controls.Add(this.nudThresholdAlcoholUp1);
            this.Controls.Add(this.nudThresholdThermoUp2);
            this.Controls.Add(this.nudThresholdAlcoholUp);
            this.Controls.Add(this.nudThresholdThermoUp1);
            this.Controls.Add(this.nudThresholdThermoDown);
            this.Controls.Add(this.nudThresholdThermoUp);
            this.Controls.Add(this.cbAlcohol);
            this.Controls.Add(this.cbThermo);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbUid);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SensorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Датчик";
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoUp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoUp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdThermoDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholUp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholUp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdAlcoholDown2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbType;
        private System.Windows.Forms.TextBox tbUid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.CheckBox cbThermo;
        private System.Windows.Forms.CheckBox cbAlcohol;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.CheckBox cbThresholdThermoUp;
        private System.Windows.Forms.CheckBox cbThresholdThermoDown;
        private System.Windows.Forms.NumericUpDown nudThresholdThermoUp;
        private System.Windows.Forms.NumericUpDown nudThresholdThermoDown;
        private System.Windows.Forms.NumericUpDown nudThresholdAlcoholUp;
        private System.Windows.Forms.NumericUpDown nudThresholdAlcoholDown;
        private System.Windows.Forms.CheckBox cbThresholdAlcoholUp;
        private System.Windows.Forms.CheckBox cbThresholdAlcoholDown;
        private System.Windows.Forms.CheckBox cbSirena;
        private System.Windows.Forms.NumericUpDown nudThresholdThermoUp1;
        private System.Windows.Forms.NumericUpDown nudThresholdThermoDown1;
        private System.Windows.Forms.CheckBox cbThresholdThermoUp1;
        private System.Windows.Forms.CheckBox cbThresholdThermoDown1;
        private System.Windows.Forms.NumericUpDown nudThresholdThermoUp2;
        private System.Windows.Forms.NumericUpDown nudThresholdThermoDown2;
        private System.Windows.Forms.CheckBox cbThresholdThermoUp2;
        private System.Windows.Forms.CheckBox cbThresholdThermoDown2;
        private System.Windows.Forms.NumericUpDown nudThresholdAlcoholUp1;
        private System.Windows.Forms.NumericUpDown nudThresholdAlcoholDown1;
        private System.Windows.Forms.CheckBox cbThresholdAlcoholUp1;
        private System.Windows.Forms.CheckBox cbThresholdAlcoholDown1;
        private System.Windows.Forms.NumericUpDown nudThresholdAlcoholUp2;
        private System.Windows.Forms.NumericUpDown nudThresholdAlcoholDown2;
        private System.Windows.Forms.CheckBox cbThresholdAlcoholUp2;
        private System.Windows.Forms.CheckBox cbThresholdAlcoholDown2;
        private System.Windows.Forms.ComboBox cbThermoAlcoTable;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbPressureTable;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbSirenaCycle;
    }
}
