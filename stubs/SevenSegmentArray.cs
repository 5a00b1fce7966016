// Замена стороннего элемента управления «семисегментный индикатор» (пакета для него нет).
// Написана по вызывающему коду (Display.Designer.cs, Display.cs): только те свойства, которые там
// задаются. Рисует строку Value как ArrayCount семисегментных знакоместа.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SmartDistiller
{
    public class SevenSegmentArray : UserControl
    {
        // Сегменты: бит 0 - a (верх), 1 - b, 2 - c, 3 - d (низ), 4 - e, 5 - f, 6 - g (середина)
        private const string chars = "0123456789-Ero";
        private static readonly int[] codes = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F, 0x40, 0x79, 0x50, 0x5C };

        private string value = "";

        public int ArrayCount { get; set; } = 4;
        public Color ColorBackground { get; set; } = Color.Black;
        public Color ColorDark { get; set; } = Color.DimGray;
        public Color ColorLight { get; set; } = Color.Red;
        public bool DecimalShow { get; set; } = true;
        public Padding ElementPadding { get; set; } = new Padding(4);
        public int ElementWidth { get; set; } = 10;
        public float ItalicFactor { get; set; }

        public string Value
        {
            get { return value; }
            set
            {
                this.value = value ?? "";
                Invalidate();
            }
        }

        public SevenSegmentArray()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(ColorBackground);
            if (ArrayCount <= 0) return;

            // Разбор строки: '.' зажигает точку предыдущего знака
            var digits = new List<int>();
            var points = new List<bool>();
            foreach (char c in value)
            {
                if (c == '.')
                {
                    if (!DecimalShow) continue;
                    if (digits.Count > 0 && !points[points.Count - 1])
                    {
                        points[points.Count - 1] = true;
                        continue;
                    }
                    digits.Add(0);
                    points.Add(true);
                    continue;
                }
                int i = chars.IndexOf(c);
                digits.Add(i < 0 ? 0 : codes[i]);
                points.Add(false);
            }
            // Выравнивание вправо; знаки сверх ArrayCount слева не видны
            int shift = ArrayCount - digits.Count;

            float cell = (float)Width / ArrayCount;
            float w = cell - ElementPadding.Horizontal;
            float h = Height - ElementPadding.Vertical;
            float t = ElementWidth;
            using (Brush light = new SolidBrush(ColorLight), dark = new SolidBrush(ColorDark))
            {
                for (int n = 0; n < ArrayCount; n++)
                {
                    int k = n - shift;
                    int code = k >= 0 && k < digits.Count ? digits[k] : 0;
                    bool point = k >= 0 && k < digits.Count && points[k];
                    float x0 = n * cell + ElementPadding.Left;
                    float y0 = ElementPadding.Top;

                    for (int s = 0; s < 7; s++)
                        g.FillPolygon((code & (1 << s)) != 0 ? light : dark, Segment(s, x0, y0, w, h, t));
                    if (DecimalShow)
                    {
                        float px = x0 + w + ElementPadding.Right / 2f - t / 2;
                        g.FillEllipse(point ? light : dark, px, y0 + h - t, t, t);
                    }
                }
            }
        }

        // Многоугольник сегмента s внутри знакоместа, с наклоном ItalicFactor
        private PointF[] Segment(int s, float x0, float y0, float w, float h, float t)
        {
            float half = t / 2, gap = 1, l = half, r = w - half, top = half, mid = h / 2, bot = h - half;
            PointF[] p;
            switch (s)
            {
                case 0: p = Horizontal(l, r, top, half, gap); break;
                case 1: p = Vertical(r, top, mid, half, gap); break;
                case 2: p = Vertical(r, mid, bot, half, gap); break;
                case 3: p = Horizontal(l, r, bot, half, gap); break;
                case 4: p = Vertical(l, mid, bot, half, gap); break;
                case 5: p = Vertical(l, top, mid, half, gap); break;
                default: p = Horizontal(l, r, mid, half, gap); break;
            }
            for (int i = 0; i < p.Length; i++)
                p[i] = new PointF(x0 + p[i].X + ItalicFactor * (p[i].Y - mid), y0 + p[i].Y);
            return p;
        }

        private static PointF[] Horizontal(float x1, float x2, float y, float half, float gap)
        {
            x1 += gap;
            x2 -= gap;
            return new[] { new PointF(x1, y), new PointF(x1 + half, y - half), new PointF(x2 - half, y - half),
                new PointF(x2, y), new PointF(x2 - half, y + half), new PointF(x1 + half, y + half) };
        }

        private static PointF[] Vertical(float x, float y1, float y2, float half, float gap)
        {
            y1 += gap;
            y2 -= gap;
            return new[] { new PointF(x, y1), new PointF(x + half, y1 + half), new PointF(x + half, y2 - half),
                new PointF(x, y2), new PointF(x - half, y2 - half), new PointF(x - half, y1 + half) };
        }
    }
}
