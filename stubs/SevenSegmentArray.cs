// SKELETON (to be replaced)
using System.Drawing;
using System.Windows.Forms;
namespace SmartDistiller {
    public class SevenSegmentArray : UserControl {
        public int ArrayCount { get; set; }
        public Color ColorBackground { get; set; }
        public Color ColorDark { get; set; }
        public Color ColorLight { get; set; }
        public bool DecimalShow { get; set; }
        public Padding ElementPadding { get; set; }
        public int ElementWidth { get; set; }
        public float ItalicFactor { get; set; }
        public string Value { get; set; }
    }
}
