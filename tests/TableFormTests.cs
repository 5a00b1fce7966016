/*
 * These tests drive TableForm on a new database that holds the two default tables, 107 and 44
 * rows. Every click that opens a modal window runs inside Modal: a timer started before the click
 * calls an answer delegate on the topmost modal form until that form closes. EditTable, Press and
 * ChooseFile build such delegates. Each one ignores forms it does not recognise and can be called
 * again on every tick. AddAndFill combines the add dialog, grid input and Save, and Values reads
 * back what was stored, so the tests compare the UI with the database rows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SmartDistiller.Tests.Reflect;

namespace SmartDistiller.Tests
{
    /// <summary>
    /// The tables dialog as MainForm opens it. Its modal windows (TableEditForm, the Yes/No
    /// question, file dialogs, error boxes) are answered from a timer started before the click.
    /// </summary>
    public class TableFormTests
    {
        // Каждые 100 мс отвечает верхнему модальному окну; через 5 с закрывает его, чтобы тест упал, а не завис
        static void Modal(Action<Form> answer, Action click)
        {
            // ticks counts only the ticks on which a modal form exists. At 100 ms per tick, 50
            // ticks give the 5 s limit.
            int ticks = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // LastOrDefault picks the modal form opened most recently, that is, the
                    // innermost dialog.
                    var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                    if (f == null) return;
                    // The answer runs again on every tick until the dialog closes, so each answer
                    // must tolerate being repeated or arriving before the dialog is ready.
                    if (++ticks > 50) f.Close(); else answer(f);
                };
                timer.Start();
                // click returns only after the modal dialog it opened has closed. The timer is
                // then disposed.
                click();
            }
        }

        static Action<Form> EditTable(string name)
        {
            return f =>
            {
                // Any other modal window is left alone, so this delegate can share a timer with
                // other dialogs.
                if (!(f is TableEditForm)) return;
                Field<TextBox>(f, "tbName").Text = name;
                Field<ComboBox>(f, "cbType").SelectedIndex = 0; // тип 1
                var save = Field<Button>(f, "btSave");
                // If Save is not enabled yet, nothing happens and the next tick tries again.
                if (save.Enabled) save.PerformClick(); // Enabled ставит Application.Idle
            };
        }

        static Action<Form> Press(string text)
        {
            return f =>
            {
                var b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == text);
                // With no matching button the tick does nothing and waits for the next one.
                if (b != null) b.PerformClick();
            };
        }

        // Диалог файла Mono: поле имени файла и кнопка Save/Open
        static Action<Form> ChooseFile(string path)
        {
            return f =>
            {
                var name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                // Forms without a drop-down ComboBox are not file dialogs and are skipped.
                if (name == null) return;
                name.Text = path;
                // This expects a Save or Open button; First throws if there is none.
                f.Controls.OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open").PerformClick();
            };
        }

        static void Click(TableForm form, string button) { Field<Button>(form, button).PerformClick(); }
        static ListView List(TableForm form) { return Field<ListView>(form, "lvTables"); }
        static DataGridView Grid(TableForm form) { return Field<DataGridView>(form, "dgValues"); }
        /// <summary>
        /// The placeholder row the grid keeps for new input is not counted.
        /// </summary>
        static int GridRows(TableForm form) { return Grid(form).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow); }

        // Ключи и значения таблицы подряд, числами в текущей культуре
        static double[] Values(SQLiteManager sql, long table)
        {
            // The table id is concatenated into the query. Ordering by id gives the pairs in the
            // order they were saved, flattened to key, value, key, value.
            return sql.Query("SELECT [key], [value] FROM [values] WHERE [table] = " + table + " ORDER BY [id]").Rows
                .Cast<DataRow>().SelectMany(r => new[] { Convert.ToDouble(r["key"]), Convert.ToDouble(r["value"]) }).ToArray();
        }

        static TableForm Open(out SQLiteManager sql)
        {
            // The folder has to change before SQLiteManager is created, so that the database
            // starts empty and seeded.
            TestFolder.Enter();
            sql = new SQLiteManager();
            var form = new TableForm(sql);
            // Show creates the form's handle, which selection changes and PerformClick rely on.
            form.Show();
            return form;
        }

        // Добавляет таблицу типа 1 и сохраняет в неё строки (ключ, значение), набранные в сетке
        static void AddAndFill(TableForm form, string name, params double[] keyValues)
        {
            // Add opens TableEditForm, which EditTable answers. The test after this shows the new
            // table is left selected.
            Modal(EditTable(name), () => Click(form, "btAdd"));
            for (int i = 0; i < keyValues.Length; i += 2)
                Grid(form).Rows.Add(keyValues[i].ToString(), keyValues[i + 1].ToString());
            // Save writes the grid rows into the selected table.
            Click(form, "btSave");
        }

        [Fact]
        public void Open_ListsBothDefaultTablesAndTheirRows()
        {
            SQLiteManager sql;
            using (var form = Open(out sql))
            {
                var lv = List(form);
                Assert.Equal(2, lv.Items.Count);
                // SubItems[1] holds the second table's description.
                Assert.Equal("Соотношение атмосферное давление - температура кипения", lv.Items[1].SubItems[1].Text);
                Assert.Equal(107, GridRows(form));
                lv.Items[1].Selected = true;
                // The grid first shows the 107 rows of the first table. Selecting the second table
                // reloads it with 44 rows.
                Assert.Equal(44, GridRows(form));
            }
        }

        [Fact]
        public void AddFillSaveThenEditName()
        {
            SQLiteManager sql;
            using (var form = Open(out sql))
            {
                // The first key has three decimals, so the stored value shows the rounding.
                AddAndFill(form, "Своя", 78.123, 95.5, 80, 82.8, 99.9, 0.13);

                var lv = List(form);
                Assert.Equal(new[] { "Своя", "Соотношение температура - спиртуозность" },
                    new[] { lv.SelectedItems[0].Text, lv.SelectedItems[0].SubItems[1].Text });
                // The new table gets id 3, after the default ids 1 and 2.
                Assert.Equal(new[] { 78.12, 95.5, 80, 82.8, 99.9, 0.13 }, Values(sql, 3)); // два знака, как AddKeyValue
                Assert.Equal(3, GridRows(form));

                // Edit opens the same dialog. Renaming changes neither the count nor the id.
                Modal(EditTable("Своя 2"), () => Click(form, "btEdit"));
                Assert.Equal(3, lv.Items.Count);
                Assert.Equal("Своя 2", lv.SelectedItems[0].Text);
                Assert.Equal("Своя 2", sql.Query("SELECT [name] FROM [tables] WHERE [id] = 3").Rows[0][0]);
            }
        }

        [Fact]
        public void DeleteAfterYesRemovesTableAndValues()
        {
            SQLiteManager sql;
            using (var form = Open(out sql))
            {
                AddAndFill(form, "Удаляемая", 78, 95);

                // No keeps the table.
                Modal(Press("No"), () => Click(form, "btDelete"));
                Assert.Equal(3, List(form).Items.Count);

                // Yes deletes the table row and all of its values, while the 107 + 44 default rows
                // stay.
                Modal(Press("Yes"), () => Click(form, "btDelete"));
                Assert.Equal(2, List(form).Items.Count);
                Assert.Equal(0, sql.Query("SELECT * FROM [tables] WHERE [id] = 3").Rows.Count);
                Assert.Empty(Values(sql, 3));
                Assert.Equal(107 + 44, sql.Query("SELECT * FROM [values]").Rows.Count);
            }
        }

        [Fact]
        public void ExportThenImportAddsCopy_NotGzipAddsNothing()
        {
            SQLiteManager sql;
            using (var form = Open(out sql))
            {
                var lv = List(form);
                // The second default table, id 2, is exported.
                lv.Items[1].Selected = true;
                var path = Path.Combine(Environment.CurrentDirectory, "t2.gz");
                Modal(ChooseFile(path), () => Click(form, "btExport"));
                Assert.True(File.Exists(path));

                // Importing the file just written adds table 3 with the same columns and the same
                // key/value pairs as table 2.
                Modal(ChooseFile(path), () => Click(form, "btImport"));
                Assert.Equal(3, lv.Items.Count);
                Assert.Equal(lv.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text),
                    lv.Items[2].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Equal(Values(sql, 2), Values(sql, 3));

                var bad = Path.Combine(Environment.CurrentDirectory, "bad.gz");
                // The file holds plain text, not gzip data, so the import must fail.
                File.WriteAllText(bad, "{}");
                var error = false;
                // The error box, recognised by its title, is recorded and closed. Every other
                // modal form gets the file answer.
                Modal(f => { if (f.Text == "Ошибка") { error = true; f.Close(); } else ChooseFile(bad)(f); },
                    () => Click(form, "btImport"));
                Assert.True(error);
                Assert.Equal(3, lv.Items.Count);
                // A failed import adds nothing to the list or to the tables table.
                Assert.Equal(3, sql.Query("SELECT * FROM [tables]").Rows.Count);
            }
        }
    }
}
