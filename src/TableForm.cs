/*
 * Keeps the list, the grid and the database in step: LoadTables rebuilds the list and selects a
 * table by id, and each selection change reloads the grid through LoadValues. Adding, editing,
 * deleting and importing all end in LoadTables, so the list is reread after every change. Grid
 * edits reach the database only through Save, which parses every row first and then replaces the
 * table's stored rows. The dialogs and the export/import objects all receive the SQLiteManager
 * this form was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDistiller
{
    /// <summary>
    /// Lists the [tables] rows with their type names and edits the selected table's [values] rows
    /// in a grid. Adds, edits, deletes, exports and imports whole tables.
    /// </summary>
    public class TableForm : Form
    {
        /// <summary>
        /// Passed in by the caller and handed on to every dialog and export/import object; this
        /// form never disposes it.
        /// </summary>
        private SQLiteManager sqlManager;
        // Один и тот же DataTable для значений, его перезаполняет Query. Сетка не привязана к нему:
        // под Mono привязанная сетка не видит перезаполнения и показывает лишнюю пустую строку.
        private DataTable dtValues = new DataTable();
        /// <summary>
        /// Each item's Tag is the table id, made a long by Convert.ToInt64 in LoadTables, so the
        /// (long) unboxing casts there and in SelectedId succeed.
        /// </summary>
        private ListView lvTables;
        private ColumnHeader chName;
        private ColumnHeader chType;
        private DataGridView dgValues;
        private DataGridViewTextBoxColumn colKey;
        private DataGridViewTextBoxColumn colValue;
        private Button btAdd;
        private Button btEdit;
        private Button btDelete;
        private Button btExport;
        private Button btImport;
        private Button btSave;

        private System.ComponentModel.IContainer components = null;

        public TableForm(SQLiteManager sql)
        {
            InitializeComponent();

            sqlManager = sql;
            // With 0 the first table is selected, since 0 is also what SelectedId returns for no
            // selection.
            LoadTables(0);
        }

        /// <summary>
        /// Selects the row with selectId, or the first row when there is none.
        /// </summary>
        private void LoadTables(long selectId)
        {
            lvTables.Items.Clear();

            // The LEFT JOIN keeps tables whose type has no [table_types] row; their type_name is
            // DBNull, which Convert.ToString turns into an empty string.
            var dt = sqlManager.Query(@"SELECT t.[id], t.[name], tt.[name] AS [type_name] FROM [tables] t "
                + "LEFT JOIN [table_types] tt ON tt.[id] = t.[type] ORDER BY t.[id]");
            foreach (DataRow dr in dt.Rows)
            {
                var li = new ListViewItem(Convert.ToString(dr["name"]));
                li.SubItems.Add(Convert.ToString(dr["type_name"]));
                li.Tag = Convert.ToInt64(dr["id"]);
                lvTables.Items.Add(li);
            }

            // Starts from the first item, then the loop takes the one matching selectId: with ids
            // 3, 5, 8, selectId 5 selects the second and selectId 7 the first.
            var select = lvTables.Items.Count > 0 ? lvTables.Items[0] : null;
            foreach (ListViewItem li in lvTables.Items)
            {
                if ((long)li.Tag == selectId)
                    select = li;
            }
            if (select != null)
                select.Selected = true;

            // Selecting raises SelectedIndexChanged, which loads values too; this call also
            // refreshes the grid when the list is empty and nothing is selected.
            LoadValues();
        }

        /// <summary>
        /// Id of the selected table, 0 when nothing is selected.
        /// </summary>
        private long SelectedId()
        {
            if (lvTables.SelectedItems.Count == 0)
                return 0;
            return (long)lvTables.SelectedItems[0].Tag;
        }

        private void LoadValues()
        {
            // ORDER BY [id] gives insertion order, and btSave_Click inserts in grid order, so the
            // grid comes back in the order it was saved.
            sqlManager.Query("SELECT [key], [value] FROM [values] WHERE [table] = @table ORDER BY [id]", dtValues,
                new System.Data.SQLite.SQLiteParameter("@table", SelectedId()));

            // Clearing first drops the previous table's rows; rows are copied one by one because
            // the grid is unbound.
            dgValues.Rows.Clear();
            foreach (DataRow dr in dtValues.Rows)
                dgValues.Rows.Add(dr["key"], dr["value"]);
        }

        private void lvTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            using (var form = new TableEditForm(sqlManager, 0))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.Save();
                    // Save runs only after OK; form.Id then selects the table just added.
                    LoadTables(form.Id);
                }
            }
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            var id = SelectedId();
            if (id == 0)
                return;

            using (var form = new TableEditForm(sqlManager, id))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.Save();
                    LoadTables(id);
                }
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            var id = SelectedId();
            if (id == 0)
                return;

            if (MessageBox.Show(string.Format("Будет удалена таблица \"{0}\", Вы уверены?", lvTables.SelectedItems[0].Text),
                "Удаление", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DeleteTable(id);
                LoadTables(0);
            }
        }

        /// <summary>
        /// Removes the [tables] row and its [values] rows.
        /// </summary>
        private void DeleteTable(long id)
        {
            // The table's [values] rows are deleted first, then its [tables] row, as two separate
            // statements.
            sqlManager.ExecuteNonQuery("DELETE FROM [values] WHERE [table] = @table",
                new System.Data.SQLite.SQLiteParameter("@table", id));
            sqlManager.ExecuteNonQuery("DELETE FROM [tables] WHERE [id] = @id",
                new System.Data.SQLite.SQLiteParameter("@id", id));
        }

        /// <summary>
        /// Replaces the selected table's [values] rows with the grid's rows. Numbers are parsed and
        /// written with two decimals in the current culture, as in AddKeyValue; nothing is written
        /// if a cell does not parse.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            var id = SelectedId();
            if (id == 0)
                return;

            // Commits the cell still being edited; without it, that cell's typed text would not
            // yet be in Value.
            dgValues.EndEdit();
            // Every row is parsed before anything is deleted, so a bad cell leaves the stored rows
            // untouched.
            var rows = new List<double[]>();
            try
            {
                foreach (DataGridViewRow row in dgValues.Rows)
                {
                    // Skips the empty new-row placeholder. A cell never given a value (null)
                    // becomes 0; in a comma-decimal culture "12,5" parses to 12.5 and is stored as
                    // "12,50".
                    if (!row.IsNewRow)
                        rows.Add(new double[] { Convert.ToDouble(row.Cells[0].Value), Convert.ToDouble(row.Cells[1].Value) });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка");
                return;
            }

            // Old rows are removed, then the parsed rows are inserted in grid order.
            sqlManager.ExecuteNonQuery("DELETE FROM [values] WHERE [table] = @table",
                new System.Data.SQLite.SQLiteParameter("@table", id));
            foreach (var r in rows)
            {
                sqlManager.ExecuteNonQuery("INSERT INTO [values] ([table], [key], [value]) VALUES (@table, @key, @value)",
                    new System.Data.SQLite.SQLiteParameter("@table", id),
                    new System.Data.SQLite.SQLiteParameter("@key", r[0].ToString("F2")),
                    new System.Data.SQLite.SQLiteParameter("@value", r[1].ToString("F2")));
            }
            // Reloads so the grid shows the stored, rounded text, e.g. 3.456 entered comes back as
            // 3.46 in a period-decimal culture.
            LoadValues();
        }

        private void btExport_Click(object sender, EventArgs e)
        {
            var id = SelectedId();
            if (id == 0)
                return;

            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "Таблицы (*.gz)|*.gz|Все файлы (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                    new TableExportImport(sqlManager).Export(id, dialog.FileName);
            }
        }

        private void btImport_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Таблицы (*.gz)|*.gz|Все файлы (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    new TableExportImport(sqlManager).Import(dialog.FileName);
                    // SelectedId is evaluated before LoadTables clears the list, so the table
                    // selected before the import stays selected.
                    LoadTables(SelectedId());
                }
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid's first column is the key and the second the value, the order btSave_Click
        /// relies on when it reads Cells[0] and Cells[1].
        /// </summary>
        private void InitializeComponent()
        {
            this.lvTables = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.dgValues = new System.Windows.Forms.DataGridView();
            this.colKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btAdd = new System.Windows.Forms.Button();
            this.btEdit = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.btExport = new System.Windows.Forms.Button();
            this.btImport = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgValues)).BeginInit();
            this.SuspendLayout();
            // 
            // lvTables
            // 
            this.lvTables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvTables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chType});
            this.lvTables.FullRowSelect = true;
            this.lvTables.HideSelection = false;
            this.lvTables.Location = new System.Drawing.Point(12, 12);
            this.lvTables.MultiSelect = false;
            this.lvTables.Name = "lvTables";
            this.lvTables.Size = new System.Drawing.Size(600, 380);
            this.lvTables.TabIndex = 0;
            this.lvTables.UseCompatibleStateImageBehavior = false;
            this.lvTables.View = System.Windows.Forms.View.Details;
            this.lvTables.SelectedIndexChanged += new System.EventHandler(this.lvTables_SelectedIndexChanged);
            // 
            // chName
            // 
            this.chName.Text = "Наименование";
            this.chName.Width = 270;
            // 
            // chType
            // 
            this.chType.Text = "Тип";
            this.chType.Width = 320;
            // 
            // dgValues
            // 
            this.dgValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKey,
            this.colValue});
            this.dgValues.Location = new System.Drawing.Point(618, 12);
            this.dgValues.Name = "dgValues";
            this.dgValues.Size = new System.Drawing.Size(254, 380);
            this.dgValues.TabIndex = 1;
            // 
            // colKey
            // 
            this.colKey.HeaderText = "Ключ";
            this.colKey.Name = "colKey";
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Значение";
            this.colValue.Name = "colValue";
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAdd.Location = new System.Drawing.Point(12, 398);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(80, 23);
            this.btAdd.TabIndex = 2;
            this.btAdd.Text = "Добавить";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btEdit
            // 
            this.btEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btEdit.Location = new System.Drawing.Point(98, 398);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(80, 23);
            this.btEdit.TabIndex = 3;
            this.btEdit.Text = "Изменить";
            this.btEdit.UseVisualStyleBackColor = true;
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDelete.Location = new System.Drawing.Point(184, 398);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(80, 23);
            this.btDelete.TabIndex = 4;
            this.btDelete.Text = "Удалить";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btExport
            // 
            this.btExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btExport.Location = new System.Drawing.Point(270, 398);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(80, 23);
            this.btExport.TabIndex = 5;
            this.btExport.Text = "Экспорт";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // btImport
            // 
            this.btImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImport.Location = new System.Drawing.Point(356, 398);
            this.btImport.Name = "btImport";
            this.btImport.Size = new System.Drawing.Size(80, 23);
            this.btImport.TabIndex = 6;
            this.btImport.Text = "Импорт";
            this.btImport.UseVisualStyleBackColor = true;
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSave.Location = new System.Drawing.Point(792, 398);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(80, 23);
            this.btSave.TabIndex = 7;
            this.btSave.Text = "Сохранить";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // TableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 433);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btImport);
            this.Controls.Add(this.btExport);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.dgValues);
            this.Controls.Add(this.lvTables);
            this.MinimizeBox = false;
            this.Name = "TableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Таблицы";
            ((System.ComponentModel.ISupportInitialize)(this.dgValues)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
