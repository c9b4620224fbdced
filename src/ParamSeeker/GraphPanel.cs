/*
 * Custom-painted line chart. DrawGraph and the title setters only store state and call Invalidate.
 * OnPaint recomputes everything from the stored series on each paint. It finds the common bounds
 * of all points and maps data onto a plot rectangle with fixed margins. It then draws the frame,
 * ticks and titles, and finally each series in the colour SeriesColors picks, adding a legend
 * entry for each named series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ParamSeeker
{
    /// <summary>
    /// Line graph of several DataXY series on common axes, with axis titles and a legend.
    /// </summary>
    public class GraphPanel : UserControl
    {
        /// <summary>
        /// Eight colours; a series that needs one after all are taken is drawn in black.
        /// </summary>
        static readonly Color[] Palette = { Color.Red, Color.Green, Color.Blue, Color.Orange,
            Color.Purple, Color.Brown, Color.Teal, Color.Magenta };
        const int TickCount = 5;

        List<DataXY> _data = new List<DataXY>();
        string _titleX;
        string _titleY;

        public GraphPanel()
        {
            this.BackColor = Color.White;
            // Double buffering stops flicker; ResizeRedraw repaints the whole control on every
            // resize.
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        public string titleX
        {
            get { return _titleX; }
            set { _titleX = value; Invalidate(); }
        }

        public string titleY
        {
            get { return _titleY; }
            set { _titleY = value; Invalidate(); }
        }

        public void DrawGraph(List<DataXY> data)
        {
            // Null becomes an empty list so the paint loops need no checks; the list is kept by
            // reference, so later changes to it show on the next repaint.
            _data = data ?? new List<DataXY>();
            Invalidate();
        }

        /// <summary>
        /// A series keeps its own colour where it is set and no earlier series took it; the others
        /// get the next palette colour not yet used.
        /// </summary>
        List<Color> SeriesColors()
        {
            List<Color> colors = new List<Color>();
            // The index only moves forward, so each palette colour is handed out at most once.
            int next = 0;
            foreach (DataXY series in _data)
            {
                Color color = series.color;
                // Example: series coloured Red, empty, Red come out Red, Green, Blue, because the
                // third repeats Red and takes the next free colour.
                if (color.IsEmpty || colors.Contains(color))
                {
                    while (next < Palette.Length && colors.Contains(Palette[next])) next++;
                    color = next < Palette.Length ? Palette[next++] : Color.Black;
                }
                colors.Add(color);
            }
            return colors;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Font font = this.Font;
            // Fixed margins of 60 px on the left and 10 px on top leave room for tick labels; the
            // plot is never smaller than 10 x 10.
            Rectangle plot = new Rectangle(60, 10, Math.Max(10, Width - 75), Math.Max(10, Height - 55));

            // Sentinels: if no series has a point, xMin stays above xMax and the next line falls
            // back to 0..1.
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (DataXY series in _data)
                for (int i = 0; i < series.Count; i++)
                {
                    xMin = Math.Min(xMin, series.x[i]); xMax = Math.Max(xMax, series.x[i]);
                    yMin = Math.Min(yMin, series.y[i]); yMax = Math.Max(yMax, series.y[i]);
                }
            if (xMin > xMax) { xMin = 0; xMax = 1; yMin = 0; yMax = 1; }
            // A single distinct value is widened by 1 each way, so the pixel mapping never divides
            // by zero.
            if (xMin == xMax) { xMin -= 1; xMax += 1; }
            if (yMin == yMax) { yMin -= 1; yMax += 1; }

            Func<double, float> toX = x => (float)(plot.Left + (x - xMin) / (xMax - xMin) * plot.Width);
            // Screen y grows downwards, so yMin maps to plot.Bottom and yMax to plot.Top.
            Func<double, float> toY = y => (float)(plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height);

            g.DrawRectangle(Pens.Black, plot);
            // With TickCount 5, six ticks are drawn per axis, including both ends.
            for (int i = 0; i <= TickCount; i++)
            {
                double x = xMin + (xMax - xMin) * i / TickCount;
                double y = yMin + (yMax - yMin) * i / TickCount;
                g.DrawLine(Pens.Black, toX(x), plot.Bottom, toX(x), plot.Bottom + 4);
                // G4 with the invariant culture keeps labels short and always uses a dot as the
                // decimal separator.
                g.DrawString(x.ToString("G4", CultureInfo.InvariantCulture), font, Brushes.Black, toX(x) - 15, plot.Bottom + 5);
                g.DrawLine(Pens.Black, plot.Left - 4, toY(y), plot.Left, toY(y));
                g.DrawString(y.ToString("G4", CultureInfo.InvariantCulture), font, Brushes.Black, 2, toY(y) - 6);
            }
            if (!string.IsNullOrEmpty(_titleX))
                g.DrawString(_titleX, font, Brushes.Black, plot.Left + plot.Width / 2 - 30, plot.Bottom + 22);
            if (!string.IsNullOrEmpty(_titleY))
                g.DrawString(_titleY, font, Brushes.Black, plot.Left + 4, plot.Top + 2);

            List<Color> colors = SeriesColors();
            float legendY = plot.Top + 20;
            for (int s = 0; s < _data.Count; s++)
            {
                DataXY series = _data[s];
                // A fresh pen and brush for each series are disposed once that series is drawn.
                using (Pen pen = new Pen(colors[s], 2))
                using (Brush brush = new SolidBrush(colors[s]))
                {
                    // A one-point series has no segment to draw, so it is shown as an 8 px dot.
                    if (series.Count == 1)
                        g.FillEllipse(brush, toX(series.x[0]) - 4, toY(series.y[0]) - 4, 8, 8);
                    for (int i = 1; i < series.Count; i++)
                        g.DrawLine(pen, toX(series.x[i - 1]), toY(series.y[i - 1]), toX(series.x[i]), toY(series.y[i]));
                    // Unnamed series are still drawn but get no legend line; each named one moves
                    // the legend 16 px down.
                    if (!string.IsNullOrEmpty(series.name))
                    {
                        g.DrawLine(pen, plot.Left + 8, legendY + 7, plot.Left + 28, legendY + 7);
                        g.DrawString(series.name, font, Brushes.Black, plot.Left + 32, legendY);
                        legendY += 16;
                    }
                }
            }
        }
    }
}
