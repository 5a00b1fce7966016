// SKELETON (to be replaced)
using System.Windows.Forms;
namespace SmartDistiller {
    public class OpenWeatherForm : Form {
        public OpenWeatherForm(SQLiteManager sql) { }
    }
}
