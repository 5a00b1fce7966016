/*
 * Moves one table, meaning its [tables] row and all its [values] rows, between the database and a
 * gzip-compressed JSON file. Export reads the row and its values ordered by key into TableObj and
 * ValueObj, serializes them with Json.NET and writes the UTF-8 bytes through a GZipStream. Import
 * reverses this and always adds a new [tables] row, so importing the same file twice gives two
 * tables. Errors in either direction are shown in a message box, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SmartDistiller
{
    public class TableExportImport
    {
        private SQLiteManager sqlManager;

        public TableExportImport(SQLiteManager sql)
        {
            sqlManager = sql;
        }

        /// <summary>
        /// A tableId with no [tables] row writes no file and shows no message.
        /// </summary>
        public void Export(long tableId, string path)
        {
            var query = string.Format(@"SELECT * FROM [tables] WHERE [id] = {0}", tableId);
            var dt = sqlManager.Query(query);
            if (dt.Rows.Count > 0)
            {
                var obj = new TableObj();
                obj.type = Convert.ToInt64(dt.Rows[0]["type"]);
                obj.name = Convert.ToString(dt.Rows[0]["name"]);
                obj.values = new List<ValueObj>();

                query = string.Format(@"SELECT * FROM [values] WHERE [table] = {0} ORDER BY [key]", tableId);
                var dt_values = sqlManager.Query(query);
                foreach (DataRow dr in dt_values.Rows)
                {
                    var value = new ValueObj();
                    value.key = Convert.ToDouble(dr["key"]);
                    value.value = Convert.ToDouble(dr["value"]);

                    obj.values.Add(value);
                }

                try
                {
                    var json = JsonConvert.SerializeObject(obj);
                    // File.Create replaces any existing file at path.
                    using (var fStream = File.Create(path))
                    using (var gZipStream = new GZipStream(fStream, CompressionMode.Compress))
                    {
                        var buf = Encoding.UTF8.GetBytes(json);
                        gZipStream.Write(buf, 0, buf.Length);
                        // The gzip stream closes first so its trailer reaches the file, also
                        // when the write fails.
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Ошибка");
                }
            }
        }

        public void Import(string path)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                using (Stream fStream = File.OpenRead(path))
                using (Stream gzipStream = new GZipStream(fStream, CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[1024];
                    // The decoder keeps a character split between two reads for the next one
                    Decoder decoder = Encoding.UTF8.GetDecoder();
                    // Sized by GetMaxCharCount, so the chars from one full 1024-byte read always
                    // fit.
                    char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buffer.Length)];
                    int bytesRead;
                    while ((bytesRead = gzipStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        sb.Append(chars, 0, decoder.GetChars(buffer, 0, bytesRead, chars, 0));
                    }
                }

                var json = sb.ToString();
                // With CheckAdditionalContent off, Json.NET stops after the first JSON value and
                // does not reject text that follows it.
                var settings = new JsonSerializerSettings { CheckAdditionalContent = false };
                var obj = JsonConvert.DeserializeObject<TableObj>(json, settings);

                // The type id is taken from the file as is, and a missing name becomes an empty
                // string. The returned id links every value row inserted below.
                var query = string.Format("INSERT INTO [tables] ([type], [name]) VALUES ({0}, @name);", obj.type);
                var table = sqlManager.ExecuteNonQuery(query, new System.Data.SQLite.SQLiteParameter("@name", obj.name ?? string.Empty));

                foreach (var item in obj.values)
                {
                    // F2 rounds each number to two decimals before it is stored, e.g. 95.567
                    // becomes "95.57".
                    query = string.Format("INSERT INTO [values] ([table], [key], [value]) VALUES ({0}, '{1}', '{2}')", table, item.key.ToString("F2"), item.value.ToString("F2"));
                    sqlManager.ExecuteNonQuery(query);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка");
            }
        }
    }

    /// <summary>
    /// Json.NET keeps these property names as written, so type, name and values are the keys in the
    /// file.
    /// </summary>
    public class TableObj
    {
        public long type { get; set; }
        public string name { get; set; }
        public List<ValueObj> values { get; set; }
    }

    public class ValueObj
    {
        public double key { get; set; }
        public double value { get; set; }
    }
}
