/*
 * Dialog that shows the subnets from a NetworkScaner in a checked list and stores which are in use
 * in the [subnets] table through SQLiteManager. InitializeSubnets must be called before the dialog
 * is used, since it supplies the scanner and database and fills the list. The Add and Delete
 * buttons call it again to reload after they change the table. OK writes every row's check state
 * to the database and, through its DialogResult, also closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDistiller
{
    public class SubnetsForm : Form
    {
        private SQLiteManager sqlManager;
        private NetworkScaner scaner;
        private CheckedListBox clbSubnets;
        private Button btOk;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btAdd;
        private ToolStripButton btDel;

        private System.ComponentModel.IContainer components = null;

        public SubnetsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls GetSubnets before reading Subnets, then rebuilds the list with each row checked
        /// from IsUsed. Delete is disabled because the cleared list has no selection.
        /// </summary>
        public void InitializeSubnets(NetworkScaner scaner, SQLiteManager sql)
        {
            this.scaner = scaner;
            sqlManager = sql;

            btDel.Enabled = false;

            scaner.GetSubnets();
            clbSubnets.Items.Clear();
            foreach (var subnet in scaner.Subnets)
            {
                var index = clbSubnets.Items.Add(subnet);
                clbSubnets.SetItemChecked(index, subnet.IsUsed);
            }
        }

        /// <summary>
        /// Writes each subnet's IsUsed, copied here from the check state, since a tick made on the
        /// selected row does not change the selection. Rows are matched by HostIp, the row's own
        /// text, whether it was stored as a host address or as StartIp.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            foreach(var item in clbSubnets.Items)
            {
                var subnet = item as Subnet;
                if (subnet != null)
                {
                    subnet.IsUsed = clbSubnets.CheckedItems.Contains(item);
                    // The 1 or 0 goes into the SQL text, and the address goes in as @net. If no
                    // row has that [net] text, the update changes nothing and shows no error.
                    var query = string.Format("Update [subnets] Set [used] = {0} Where [net] = @net",
                        subnet.IsUsed ? 1 : 0
                        );

                    sqlManager.ExecuteNonQuery(query,
                        new System.Data.SQLite.SQLiteParameter("@net", subnet.HostIp));
                }
            }
        }

        /// <summary>
        /// Delete is enabled only while a Subnet row is selected, and that row's current check
        /// state is copied into its IsUsed.
        /// </summary>
        private void clbSubnets_SelectedIndexChanged(object sender, EventArgs e)
        {
            var subnet = clbSubnets.SelectedItem as Subnet;
            btDel.Enabled = (subnet != null);
            if (subnet != null)
            {
                var index = clbSubnets.SelectedIndex;
                subnet.IsUsed = clbSubnets.GetItemChecked(index);
            }
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            var form = new IPAddressForm();
            form.InitializeIPAddress(sqlManager);

            // The list reloads only when IPAddressForm returns OK; a cancelled dialog leaves it
            // unchanged.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                InitializeSubnets(scaner, sqlManager);
        }

        private void btDel_Click(object sender, EventArgs e)
        {
            var subnet = clbSubnets.SelectedItem as Subnet;
            if (subnet == null)
                return;

            if (MessageBox.Show(string.Format("Будет удалена подсеть {0}, Вы уверены?", subnet.HostIp), "Удаление", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // Matching either HostIp or StartIp removes the row whichever of the two forms its
                // [net] text holds. The list is then rebuilt.
                var query = "Delete From [subnets] Where [net] = @host or [net] = @start";
                sqlManager.ExecuteNonQuery(query,
                    new System.Data.SQLite.SQLiteParameter("@host", subnet.HostIp),
                    new System.Data.SQLite.SQLiteParameter("@start", subnet.StartIp));

                InitializeSubnets(scaner, sqlManager);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubnetsForm));
            this.clbSubnets = new System.Windows.Forms.CheckedListBox();
            this.btOk = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btAdd = new System.Windows.Forms.ToolStripButton();
            this.btDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // clbSubnets
            // 
            this.clbSubnets.FormattingEnabled = true;
            this.clbSubnets.Location = new System.Drawing.Point(12, 12);
            this.clbSubnets.Name = "clbSubnets";
            this.clbSubnets.Size = new System.Drawing.Size(169, 259);
            this.clbSubnets.TabIndex = 0;
            this.clbSubnets.SelectedIndexChanged += new System.EventHandler(this.clbSubnets_SelectedIndexChanged);
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(106, 277);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.btAdd,
            this.btDel});
            this.toolStrip1.Location = new System.Drawing.Point(180, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(32, 309);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btAdd
            // 
            this.btAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btAdd.Image = ((System.Drawing.Image)(resources.GetObject("btAdd.Image")));
            this.btAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(29, 20);
            this.btAdd.Text = "Добавить";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDel
            // 
            this.btDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btDel.Image = ((System.Drawing.Image)(resources.GetObject("btDel.Image")));
            this.btDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(29, 20);
            this.btDel.Text = "Удалить";
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(29, 6);
            // 
            // SubnetsForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(212, 309);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.clbSubnets);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubnetsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Используемые подсети";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
