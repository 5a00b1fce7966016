using System;
using System.Data;
using System.Net;
using System.Windows.Forms;

namespace SmartDistiller
{
    public partial class IPAddressForm : Form
    {
        private SQLiteManager sqlManager;

        public IPAddressForm()
        {
            InitializeComponent();
        }

        public void InitializeIPAddress(SQLiteManager sql)
        {
            sqlManager = sql;
        }

        private void btOK_Click(object sender, EventArgs e) // Проверка и сохранение настроек
        {
            // Формирование строки с IP адресом
            var ip = String.Format("{0}.{1}.{2}.{3}", num0.Value, num1.Value, num2.Value, num3.Value);
            // Если IP корректный, то проверяем подсеть, добавляем, если её нет в таблице
            IPAddress addr;
            if (IPAddress.TryParse(ip, out addr))
            {
                // Проверяем, есть ли подсеть
                var sql = String.Format("Select [net] From [subnets] Where [net] like '{0}.{1}.{2}.%'", num0.Value, num1.Value, num2.Value);
                DataTable table = sqlManager.Query(sql);
                if (table.Rows.Count == 0) // Если подсети нет, добавляем её
                {
                    sql = String.Format("Insert InTo [subnets] ([net], [used]) Values ('{0}.{1}.{2}.{3}', 0)", num0.Value, num1.Value, num2.Value, num3.Value);
                    sqlManager.ExecuteNonQuery(sql);
                }
            }
            else MessageBox.Show(String.Format("Некорректный формат IP адреса {0}", ip));
        }
    }
}
