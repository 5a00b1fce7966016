// SKELETON (to be replaced)
using System.Windows.Forms;
namespace SmartDistiller {
    public class ControllerForm : Form {
        public void InitializwController(SQLiteManager sql, Controller controller, WiFiManager wifi) { }
    }
}
