/*
 * Opens or creates a local SQLite database file and lets the rest of the program run SQL against
 * it. Query fills a DataTable, and ExecuteNonQuery runs one statement and returns the connection's
 * last insert row id. The constructor creates the file when it is absent and then always runs
 * CreateTables, so every setup statement must be safe to repeat: CREATE TABLE IF NOT EXISTS,
 * INSERT OR REPLACE for the two table types, and default rows added only when a SELECT finds their
 * id missing. Each call opens the one shared connection for a single command and closes it again.
 * Failures are shown in a message box, not thrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace SmartDistiller
{
    /// <summary>
    /// Constructing an instance does file work and runs every setup statement, and any SQL error on
    /// the way appears as a message box, not as an exception.
    /// </summary>
    public class SQLiteManager
    {
        /// <summary>
        /// This is a relative path, resolved against the process working directory. CreateFile
        /// and the connection both use it.
        /// </summary>
        const string dbName = "smartdistiller.db";
        /// <summary>
        /// The connection string reuses dbName, so the existence check, CreateFile and the
        /// connection all name the same file.
        /// </summary>
        const string conStr = "Data Source=" + dbName + "; Version=3;";
       
        /// <summary>
        /// Created once in the constructor and shared by Query and both ExecuteNonQuery overloads.
        /// Each opens it for one command and closes it afterwards, so it stays closed between
        /// calls.
        /// </summary>
        private System.Data.SQLite.SQLiteConnection connection;

        /// <summary>
        /// The order matters: each seed step needs the tables it writes to. The CREATEs for
        /// [tables] and [values] must run before CreateDefaultTables, and the CREATE for
        /// [ow_settings] before CreateOpenWeatherSettings. Each statement goes through
        /// ExecuteNonQuery, so a failing one shows a message and the rest still run.
        /// </summary>
        private void CreateTables()
        { 
            // table [home_wifi]
            var query = "CREATE TABLE IF NOT EXISTS [home_wifi] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [ssid] String, [key] String);";
            ExecuteNonQuery(query);

            // table [controllers]
            query = "CREATE TABLE IF NOT EXISTS [controllers] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [uid] String, [name] String);";
            ExecuteNonQuery(query);

            // table [subnets]
            query = "CREATE TABLE IF NOT EXISTS [subnets] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [net] String, [used] Integer);";
            // SubnetsForm sets [used] to 1 or 0 and deletes rows by matching [net] against a
            // subnet's address text.
            ExecuteNonQuery(query);

            // table [sensors]
            query = "CREATE TABLE IF NOT EXISTS [sensors] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [controller] Integer, [uid] String, [chip] String"
            + ", [name] String"
            + ", [thermo] Integer, [alcohol] Integer"
            + ", [th_thermo_up] Integer, [th_thermo_up_value] String, [th_thermo_up1] Integer, [th_thermo_up_value1] String, [th_thermo_up2] Integer, [th_thermo_up_value2] String"
            + ", [th_thermo_dn] Integer, [th_thermo_dn_value] String, [th_thermo_dn1] Integer, [th_thermo_dn_value1] String, [th_thermo_dn2] Integer, [th_thermo_dn_value2] String"
            + ", [th_alcohol_up] Integer, [th_alcohol_up_value] String, [th_alcohol_up1] Integer, [th_alcohol_up_value1] String, [th_alcohol_up2] Integer, [th_alcohol_up_value2] String"
            + ", [th_alcohol_dn] Integer, [th_alcohol_dn_value] String, [th_alcohol_dn1] Integer, [th_alcohol_dn_value1] String, [th_alcohol_dn2] Integer, [th_alcohol_dn_value2] String"
            + ", [table_thermo] Integer, [table_press] Integer"
            + ", [sirena] Integer, [sirena_cycle] Integer"
            + ");";
            // Apart from ids and names, the th_ columns come in pairs: an Integer column followed
            // by a String column ending in _value. Each of the four th_ groups has three such
            // pairs, with no suffix, 1 and 2.
            ExecuteNonQuery(query);

            // тип таблицы соответствия
            query = "CREATE TABLE IF NOT EXISTS [table_types] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [name] String);";
            // Ids 1 and 2 are fixed because the default [tables] rows below refer to these types
            // by number.
            ExecuteNonQuery(query);

            // fill default table types
            query = "INSERT OR REPLACE INTO [table_types] ([id], [name]) " +
                        "VALUES (1, 'Соотношение температура - спиртуозность');";
            // INSERT OR REPLACE with an explicit id rewrites rows 1 and 2 on every start, so their
            // names are reset each time, while rows with other ids are left alone.
            ExecuteNonQuery(query);
            query = "INSERT OR REPLACE INTO [table_types] ([id], [name]) " +
                        "VALUES (2, 'Соотношение атмосферное давление - температура кипения');";
            ExecuteNonQuery(query);

            // таблица таблиц соответствия
            query = "CREATE TABLE IF NOT EXISTS [tables] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [type] Integer, [name] String);";
            // [type] holds a [table_types] id, which TableEditForm chooses through its combo box.
            ExecuteNonQuery(query);

            // значения таблиц соответствия
            query = "CREATE TABLE IF NOT EXISTS [values] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [table] Integer, [key] String, [value] String);";
            // Each [values] row belongs to the [tables] row whose id is in [table]. SQLite gives a
            // column declared String numeric affinity, so two-decimal text that reads as a number
            // may be stored as a number. CreateDefaultTables runs right after this statement
            // because it inserts into both [tables] and [values].
            ExecuteNonQuery(query);

            // init default tables
            CreateDefaultTables();

            // settings for Open Weather
            query = "CREATE TABLE IF NOT EXISTS [ow_settings] "
            + "([id] Integer PRIMARY KEY AUTOINCREMENT NOT NULL, [city_list] String, [country] String, [city_id] Integer, [altitude] String);";
            // CreateOpenWeatherSettings, called next, expects this table to exist and adds its row
            // with id 1.
            ExecuteNonQuery(query);

            // create default Open Weather settings
            CreateOpenWeatherSettings();
        }

        /// <summary>
        /// An existing row 1 is never overwritten here, so settings stored in it survive a restart.
        /// </summary>
        private void CreateOpenWeatherSettings()
        {
            string city_list = @"http://bulk.openweathermap.org/sample/city.list.json.gz";

            var query = @"SELECT * FROM [ow_settings] WHERE id = 1";
            var dt = Query(query);
            // Query returns an empty table when it fails before filling, so a failed SELECT also
            // leads to the INSERT attempt.
            if (dt.Rows.Count == 0) {
                query = "INSERT INTO [ow_settings] ([id], [city_list], [country], [city_id], [altitude]) VALUES (1, '" + city_list + "', 'RU', 520555, '133.0');";
                ExecuteNonQuery(query);
            }
        }

        /// <summary>
        /// Each default table is added only when its [tables] id is absent. The check looks only at
        /// [tables], so its rows below are added whenever that row is missing, whatever [values]
        /// already holds for the id.
        /// </summary>
        private void CreateDefaultTables()
        {
            var query = @"SELECT * FROM [tables] WHERE id = 1";
            var dt = Query(query);

            if (dt.Rows.Count == 0)
            {
                // The explicit id 1 ties this row to the AddKeyValue calls that follow, which pass
                // 1 as their table id instead of using the id returned by ExecuteNonQuery.
                query = "INSERT INTO [tables] ([id], [type], [name]) VALUES (1, 1, 'Температура - спиртуозность (по умолчанию)');";
                ExecuteNonQuery(query);

                // From one call to the next, keys rise and values fall, from 78.15/95.57 down to
                // 99.90/0.13.
                AddKeyValue(1, 78.15, 95.57);
                AddKeyValue(1, 78.18, 95.05);
                AddKeyValue(1, 78.20, 94.20);
                AddKeyValue(1, 78.27, 93.40);
                AddKeyValue(1, 78.30, 92.65);
                AddKeyValue(1, 78.40, 92.00);
                AddKeyValue(1, 78.50, 91.30);
                AddKeyValue(1, 78.60, 90.70);
                AddKeyValue(1, 78.65, 90.10);
                AddKeyValue(1, 78.75, 89.50);
                AddKeyValue(1, 78.85, 88.90);
                AddKeyValue(1, 78.95, 88.30);
                AddKeyValue(1, 79.10, 87.70);
                AddKeyValue(1, 79.20, 87.20);
                AddKeyValue(1, 79.30, 86.70);
                AddKeyValue(1, 79.40, 86.30);
                AddKeyValue(1, 79.50, 85.80);
                AddKeyValue(1, 79.55, 85.40);
                AddKeyValue(1, 79.65, 84.90);
                AddKeyValue(1, 79.70, 84.50);
                AddKeyValue(1, 79.72, 84.10);
                AddKeyValue(1, 79.75, 83.80);
                AddKeyValue(1, 79.85, 83.40);
                AddKeyValue(1, 79.95, 83.10);
                AddKeyValue(1, 80.00, 82.80);
                AddKeyValue(1, 80.10, 82.40);
                AddKeyValue(1, 80.20, 82.10);
                AddKeyValue(1, 80.30, 81.90);
                AddKeyValue(1, 80.40, 81.60);
                AddKeyValue(1, 80.45, 81.30);
                AddKeyValue(1, 80.50, 81.00);
                AddKeyValue(1, 80.60, 80.80);
                AddKeyValue(1, 80.65, 80.50);
                AddKeyValue(1, 80.75, 80.30);
                AddKeyValue(1, 80.85, 80.00);
                AddKeyValue(1, 80.95, 79.70);
                AddKeyValue(1, 81.00, 79.50);
                AddKeyValue(1, 81.10, 79.20);
                AddKeyValue(1, 81.20, 79.00);
                AddKeyValue(1, 81.25, 78.70);
                AddKeyValue(1, 81.30, 78.50);
                AddKeyValue(1, 81.40, 78.20);
                AddKeyValue(1, 81.50, 78.00);
                AddKeyValue(1, 81.60, 77.70);
                AddKeyValue(1, 81.70, 77.50);
                AddKeyValue(1, 81.80, 77.30);
                AddKeyValue(1, 81.90, 77.00);
                AddKeyValue(1, 82.00, 76.80);
                AddKeyValue(1, 82.15, 76.50);
                AddKeyValue(1, 82.30, 76.30);
                AddKeyValue(1, 82.35, 76.10);
                AddKeyValue(1, 82.45, 75.90);
                AddKeyValue(1, 82.50, 75.60);
                AddKeyValue(1, 82.65, 75.40);
                AddKeyValue(1, 82.78, 75.10);
                AddKeyValue(1, 82.95, 74.80);
                AddKeyValue(1, 83.10, 74.60);
                AddKeyValue(1, 83.30, 74.30);
                AddKeyValue(1, 83.40, 74.00);
                AddKeyValue(1, 83.50, 73.80);
                AddKeyValue(1, 83.70, 73.50);
                AddKeyValue(1, 83.75, 73.20);
                AddKeyValue(1, 83.85, 72.90);
                AddKeyValue(1, 84.20, 72.70);
                AddKeyValue(1, 84.30, 72.50);
                AddKeyValue(1, 84.50, 72.10);
                AddKeyValue(1, 84.70, 71.30);
                AddKeyValue(1, 84.80, 70.80);
                AddKeyValue(1, 85.00, 70.30);
                AddKeyValue(1, 85.20, 69.80);
                AddKeyValue(1, 85.40, 69.30);
                AddKeyValue(1, 85.70, 68.60);
                AddKeyValue(1, 85.95, 68.00);
                AddKeyValue(1, 86.20, 67.30);
                AddKeyValue(1, 86.40, 66.60);
                AddKeyValue(1, 86.70, 65.80);
                AddKeyValue(1, 87.00, 65.00);
                AddKeyValue(1, 87.40, 64.30);
                AddKeyValue(1, 87.70, 63.20);
                AddKeyValue(1, 87.90, 62.20);
                AddKeyValue(1, 88.30, 61.10);
                AddKeyValue(1, 89.00, 60.00);
                AddKeyValue(1, 89.20, 58.80);
                AddKeyValue(1, 89.70, 57.40);
                AddKeyValue(1, 90.50, 55.80);
                AddKeyValue(1, 90.80, 54.10);
                AddKeyValue(1, 91.30, 52.20);
                AddKeyValue(1, 91.90, 50.00);
                AddKeyValue(1, 92.60, 47.60);
                AddKeyValue(1, 93.35, 44.60);
                AddKeyValue(1, 94.15, 41.10);
                AddKeyValue(1, 94.95, 37.00);
                AddKeyValue(1, 95.80, 33.30);
                AddKeyValue(1, 96.65, 27.20);
                AddKeyValue(1, 97.65, 19.70);
                AddKeyValue(1, 98.75, 10.75);
                AddKeyValue(1, 98.90, 9.90);
                AddKeyValue(1, 99.00, 9.00);
                AddKeyValue(1, 99.10, 8.10);
                AddKeyValue(1, 99.20, 7.10);
                AddKeyValue(1, 99.30, 6.10);
                AddKeyValue(1, 99.40, 4.90);
                AddKeyValue(1, 99.50, 3.80);
                AddKeyValue(1, 99.60, 2.60);
                AddKeyValue(1, 99.70, 1.95);
                AddKeyValue(1, 99.80, 1.30);
                AddKeyValue(1, 99.90, 0.13);
            }

            query = "SELECT * FROM [tables] WHERE id = 2";
            dt = Query(query);

            if (dt.Rows.Count == 0)
            {
                // Same pattern as table 1, with id 2 and type 2.
                query = "INSERT INTO [tables] ([id], [type], [name]) VALUES (2, 2, 'Давление - температура кипения (по умолчанию)');";
                ExecuteNonQuery(query);

                // Keys rise and values rise with them, passing 0.00 at key 760.00.
                AddKeyValue(2, 735.00, -0.70);
                AddKeyValue(2, 737.00, -0.67);
                AddKeyValue(2, 738.00, -0.64);
                AddKeyValue(2, 739.00, -0.61);
                AddKeyValue(2, 740.00, -0.59);
                AddKeyValue(2, 741.00, -0.56);
                AddKeyValue(2, 742.00, -0.53);
                AddKeyValue(2, 743.00, -0.50);
                AddKeyValue(2, 744.00, -0.47);
                AddKeyValue(2, 745.00, -0.44);
                AddKeyValue(2, 746.00, -0.41);
                AddKeyValue(2, 747.00, -0.39);
                AddKeyValue(2, 748.00, -0.36);
                AddKeyValue(2, 749.00, -0.33);
                AddKeyValue(2, 750.00, -0.30);
                AddKeyValue(2, 751.00, -0.27);
                AddKeyValue(2, 752.00, -0.24);
                AddKeyValue(2, 753.00, -0.21);
                AddKeyValue(2, 754.00, -0.18);
                AddKeyValue(2, 755.00, -0.15);
                AddKeyValue(2, 756.00, -0.12);
                AddKeyValue(2, 757.00, -0.09);
                AddKeyValue(2, 758.00, -0.06);
                AddKeyValue(2, 759.00, -0.03);
                AddKeyValue(2, 760.00, 0.00);
                AddKeyValue(2, 761.00, 0.03);
                AddKeyValue(2, 762.00, 0.06);
                AddKeyValue(2, 763.00, 0.09);
                AddKeyValue(2, 764.00, 0.12);
                AddKeyValue(2, 765.00, 0.15);
                AddKeyValue(2, 766.00, 0.18);
                AddKeyValue(2, 767.00, 0.21);
                AddKeyValue(2, 768.00, 0.24);
                AddKeyValue(2, 769.00, 0.27);
                AddKeyValue(2, 770.00, 0.30);
                AddKeyValue(2, 771.00, 0.33);
                AddKeyValue(2, 773.00, 0.36);
                AddKeyValue(2, 774.00, 0.39);
                AddKeyValue(2, 775.00, 0.41);
                AddKeyValue(2, 776.00, 0.44);
                AddKeyValue(2, 777.00, 0.47);
                AddKeyValue(2, 778.00, 0.50);
                AddKeyValue(2, 779.00, 0.53);
                AddKeyValue(2, 780.00, 0.56);
            }
        }

        /// <summary>
        /// Writes one row for the given table id. Both numbers are formatted with F2 in the current
        /// culture, so 9.9 becomes "9.90" and 0.13 stays "0.13". In a culture whose decimal
        /// separator is a comma, 78.15 becomes "78,15".
        /// </summary>
        private void AddKeyValue(long table, double thermo, double alco)
        {
            var q = string.Format("INSERT INTO [values] ([table], [key], [value]) VALUES ({0}, '{1}', '{2}')", table, thermo.ToString("F2"), alco.ToString("F2"));
            // With no parameters this binds to the one-argument ExecuteNonQuery overload, since C#
            // prefers a method that applies without expanding params.
            ExecuteNonQuery(q);
        }

        /// <summary>
        /// With no extra arguments the params array is empty, not null, so the AddRange in the
        /// other overload receives an empty array.
        /// </summary>
        public DataTable Query(string query, params System.Data.SQLite.SQLiteParameter[] parameters)
        {
            var dt = new DataTable();
            return Query(query, dt, parameters);
        }

        /// <summary>
        /// Fills the caller's DataTable and returns that same instance. Clear removes the old rows
        /// but keeps the columns; Fill then adds any columns it lacks and the new rows. On an
        /// exception the error is shown and dt comes back with whatever rows it held then, possibly
        /// none after Clear.
        /// </summary>
        public DataTable Query(string query, DataTable dt, params System.Data.SQLite.SQLiteParameter[] parameters)
        {
            try
            {
                // Disposing the adapter disposes the command that it made from the text
                using (var sqlda = new System.Data.SQLite.SQLiteDataAdapter(query, connection))
                {
                    sqlda.SelectCommand.Parameters.AddRange(parameters);
                    // If Fill throws, the Close below is skipped, and the finally block closes the
                    // connection instead.
                    connection.Open();
                    dt.Clear();
                    sqlda.Fill(dt);
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка");
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                    connection.Close();
            }

            return dt;
        }

        /// <summary>
        /// Returns LastInsertRowId read right after the statement, which for an INSERT is the new
        /// row's id. Returns 0 if anything throws before that read.
        /// </summary>
        public long ExecuteNonQuery(string query)
        {
            long last_id = 0;
            try
            {
                using (var sqlcmd = new System.Data.SQLite.SQLiteCommand(query, connection))
                {
                    connection.Open();
                    sqlcmd.ExecuteNonQuery();
                    // Read before Close, while the connection that ran the statement is still
                    // open.
                    last_id = connection.LastInsertRowId;
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка");
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                    connection.Close();
            }

            return last_id;
        }

        /// <summary>
        /// Same as the overload above, but adds the SQLite parameters to the command first and
        /// skips a null array. TableEditForm.Save and TableExportImport.Import store the returned
        /// id of an INSERT as the new [tables] id, so a failed insert leaves them with 0.
        /// </summary>
        public long ExecuteNonQuery(string query, params System.Data.SQLite.SQLiteParameter[] parameters)
        {
            long last_id = 0;
            try
            {
                using (var sqlcmd = new System.Data.SQLite.SQLiteCommand(query, connection))
                {
                    if (parameters != null)
                        sqlcmd.Parameters.AddRange(parameters);
                    connection.Open();
                    sqlcmd.ExecuteNonQuery();
                    last_id = connection.LastInsertRowId;
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка");
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                    connection.Close();
            }

            return last_id;
        }

        /// <summary>
        /// On a fresh file this builds every table and default row. On an existing file it only
        /// fills in what is absent and resets the two [table_types] names.
        /// </summary>
        public SQLiteManager()
        {
            if (!File.Exists(dbName))
            {
                // CreateFile writes an empty database; the tables come from CreateTables below.
                System.Data.SQLite.SQLiteConnection.CreateFile(dbName);
            }

            connection = new System.Data.SQLite.SQLiteConnection(conStr);
            CreateTables();
        }
    }
}
