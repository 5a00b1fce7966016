// SKELETON (to be replaced)
using System.Windows.Forms;
namespace SmartDistiller {
    public class TableForm : Form {
        public TableForm(SQLiteManager sql) { }
    }
}
