// SKELETON (to be replaced)
using System.Windows.Forms;
namespace SmartDistiller {
    public class AboutForm : Form {
        public AboutForm(Form owner) { }
    }
}
