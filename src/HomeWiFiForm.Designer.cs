namespace SmartDistiller
{
    partial class HomeWiFiForm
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSsidComboBox = new System.Windows.Forms.Label();
            this.cbSsid = new System.Windows.Forms.ComboBox();
            this.labelKey = new System.Windows.Forms.Label();
            this.tbKey = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSsidComboBox
            // 
            this.labelSsidComboBox.AutoSize = true;
            this.labelSsidComboBox.Location = new System.Drawing.Point(12, 9);
            this.labelSsidComboBox.Name = "labelSsidComboBox";
            this.labelSsidComboBox.Size = new System.Drawing.Size(32, 13);
            this.labelSsidComboBox.TabIndex = 0;
            this.labelSsidComboBox.Text = "SSID";
            // 
            // cbSsid
            // 
            this.cbSsid.FormattingEnabled = true;
            this.cbSsid.Location = new System.Drawing.Point(74, 6);
            this.cbSsid.Name = "cbSsid";
            this.cbSsid.Size = new System.Drawing.Size(231, 21);
            this.cbSsid.TabIndex = 1;
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(12, 42);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(33, 13);
            this.labelKey.TabIndex = 2;
            this.labelKey.Text = "Ключ";
            // 
            // tbKey
            // 
            this.tbKey.Location = new System.Drawing.Point(74, 39);
            this.tbKey.Name = "tbKey";
            this.tbKey.PasswordChar = '*';
            this.tbKey.Size = new System.Drawing.Size(231, 20);
            this.tbKey.TabIndex = 3;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(230, 76);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "ОК";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // HomeWiFiForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 107);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbKey);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.cbSsid);
            this.Controls.Add(this.labelSsidComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HomeWiFiForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки домашней сети WiFi";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelSsidComboBox;
        private System.Windows.Forms.ComboBox cbSsid;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox tbKey;
        private System.Windows.Forms.Button btOK;
    }
}
