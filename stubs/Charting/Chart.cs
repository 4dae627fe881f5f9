// Stand-in for the line chart of System.Windows.Forms.DataVisualization.Charting, with only the
// members that FpvHelper uses. It paints each series as a line of its own colour: X from
// AxisX.Minimum to the largest X, Y scaled on its own axis (AxisY, or AxisY2 for Secondary), the
// axis titles, and the series names as a legend.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public enum AxisType { Primary, Secondary }

    public class Chart : Control, ISupportInitialize
    {
        protected static readonly Color[] Palette = { Color.SteelBlue, Color.Orange, Color.Green, Color.Red, Color.Purple, Color.Brown };

        public Chart()
        {
            ChartAreas = new ChartCollection<ChartArea>(this);
            Legends = new ChartCollection<Legend>(this);
            Series = new ChartCollection<Series>(this);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public ChartCollection<ChartArea> ChartAreas { get; private set; }
        public ChartCollection<Legend> Legends { get; private set; }
        public ChartCollection<Series> Series { get; private set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the first chart area is painted, and every series goes into it whatever its
            // ChartArea names, unlike the library, which lays out each area and places series by
            // name.
            if (ChartAreas.Count == 0) return;
            ChartArea area = ChartAreas[0];
            Graphics g = e.Graphics;
            Rectangle plot = new Rectangle(50, 10, Width - 150, Height - 45);
            if (plot.Width < 10 || plot.Height < 10) return;
            g.DrawRectangle(Pens.Black, plot);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.Left + plot.Width / 2, plot.Bottom + 20);
            g.DrawString(area.AxisY.Title, Font, Brushes.Black, 2, plot.Top);
            g.DrawString(area.AxisY2.Title, Font, Brushes.Black, plot.Right + 4, plot.Top);

            DataPoint[] all = Series.SelectMany(s => s.Points).ToArray();
            if (all.Length == 0) return;
            double xMin = double.IsNaN(area.AxisX.Minimum) ? all.Min(p => p.XValue) : area.AxisX.Minimum;
            double xMax = all.Max(p => p.XValue);
            if (xMax <= xMin) xMax = xMin + 1;
            g.DrawString(xMin.ToString("0.##"), Font, Brushes.Black, plot.Left, plot.Bottom + 2);
            g.DrawString(xMax.ToString("0.##"), Font, Brushes.Black, plot.Right - 30, plot.Bottom + 2);

            for (int i = 0; i < Series.Count; i++)
            {
                Series series = Series[i];
                Color color = Palette[i % Palette.Length];
                DataPoint[] onAxis = Series.Where(s => s.YAxisType == series.YAxisType).SelectMany(s => s.Points).ToArray();
                using (Brush brush = new SolidBrush(color))
                using (Pen pen = new Pen(color, 1))
                {
                    // Series names are drawn even when Legends is empty, unlike the library, which
                    // shows no legend without one.
                    g.DrawString(series.Name, Font, brush, plot.Right + 4, plot.Top + 20 + 15 * i);
                    if (series.Points.Count < 2) continue;
                    // Y runs from the lowest to the highest value of the series on the same axis,
                    // ignoring any Minimum set on AxisY or AxisY2, which the library honours.
                    double yMin = onAxis.Min(p => p.YValues[0]);
                    double yMax = onAxis.Max(p => p.YValues[0]);
                    if (yMax <= yMin) yMax = yMin + 1;
                    g.DrawLines(pen, series.Points.Select(p => new PointF(
                        (float)(plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width),
                        (float)(plot.Bottom - (p.YValues[0] - yMin) / (yMax - yMin) * plot.Height))).ToArray());
                }
            }
        }
    }

    /// <summary>Repaints the chart that owns it when it changes.</summary>
    public class ChartCollection<T> : Collection<T>
    {
        protected readonly Control owner;

        public ChartCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Invalidate();
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
            AxisY2 = new Axis();
        }

        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
    }

    public class Axis
    {
        public Axis()
        {
            Title = "";
            Minimum = double.NaN;
        }

        public string Title { get; set; }
        public double Minimum { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Series
    {
        public Series()
        {
            Points = new DataPointCollection();
        }

        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public string Legend { get; set; }
        public string Name { get; set; }
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; private set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public void AddXY(double x, double y)
        {
            Add(new DataPoint(x, y));
        }
    }

    public class DataPoint
    {
        public DataPoint(double x, double y)
        {
            XValue = x;
            YValues = new[] { y };
        }

        public double XValue { get; private set; }
        public double[] YValues { get; private set; }
    }
}
