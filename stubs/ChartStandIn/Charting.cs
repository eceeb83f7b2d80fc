// Stand-in for System.Windows.Forms.DataVisualization.Charting, the .NET Framework chart control:
// Mono's build of it throws NotImplementedException, so the fuzzy calibration dialog could not
// open. It holds only the members the program uses and draws them plainly: the series as lines
// and points on the axis ranges, the point labels, axis titles and custom labels, and the
// points' tooltips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisEnabled { Auto, True, False }
    public enum SeriesChartType { Point, Line }
    public enum MarkerStyle { None, Circle }
    public enum LabelMarkStyle { None, SideMark }
    public enum GridTickTypes { None }
    public enum ChartElementType { Nothing, DataPoint }

    public class TickMark { public bool Enabled = true; }

    public class Grid { public bool Enabled = true; }

    public class CustomLabel
    {
        public double FromPosition, ToPosition;
        public string Text;

        /// <summary>
        /// This stub drops rowIndex and markStyle, so every custom label sits on one row with no
        /// mark; the library's label keeps both and draws the row and mark it was given.
        /// </summary>
        public CustomLabel(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle)
        {
            FromPosition = fromPosition;
            ToPosition = toPosition;
            Text = text;
        }
    }

    public class CustomLabelsCollection : List<CustomLabel>
    {
        /// <summary>
        /// gridTick is ignored here, unlike the library, where it adds a grid line or tick mark at
        /// the label.
        /// </summary>
        public void Add(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle, GridTickTypes gridTick)
        {
            Add(new CustomLabel(fromPosition, toPosition, text, rowIndex, markStyle));
        }
    }

    public class Axis
    {
        public double Minimum = double.NaN, Maximum = double.NaN, Crossing;
        public string Title = "";
        public AxisEnabled Enabled;
        /// <summary>
        /// The Enabled flags of these tick marks and grids, and Crossing above, are never read: the
        /// stub draws no ticks or grid lines at all, while the library draws them when enabled.
        /// </summary>
        public TickMark MajorTickMark = new TickMark(), MinorTickMark = new TickMark();
        public Grid MajorGrid = new Grid(), MinorGrid = new Grid();
        public CustomLabelsCollection CustomLabels = new CustomLabelsCollection();
    }

    public class ChartArea
    {
        public string Name;
        public Axis AxisX = new Axis(), AxisY = new Axis();
    }

    public class Legend { public string Name; }

    public class DataPoint
    {
        public double XValue;
        public double[] YValues;
        public string ToolTip = "", Label = "";
        public MarkerStyle MarkerStyle;
        public int MarkerSize = 5;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
        }
    }

    public class Series
    {
        public string Name, ChartArea, Legend;
        public bool IsVisibleInLegend = true;
        public SeriesChartType ChartType;
        public Color Color = Color.SteelBlue;
        public int BorderWidth = 1;
        public DataPointCollection Points = new DataPointCollection();

        public Series() { }

        public Series(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// These arguments carry only the mouse position and the text; the library's ToolTipEventArgs
    /// also carries the hit test result for that position.
    /// </summary>
    public class ToolTipEventArgs : EventArgs
    {
        public int X, Y;
        public string Text = "";
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType;
        public object Object;
    }

    // The chart's series: adding or clearing them redraws the chart.
    public class SeriesCollection : System.Collections.ObjectModel.Collection<Series>
    {
        private Control _owner;

        public SeriesCollection(Control owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            _owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.Invalidate();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas = new List<ChartArea>();
        public SeriesCollection Series;
        /// <summary>
        /// Legends are stored but never drawn, and IsVisibleInLegend is not read; the library's
        /// chart shows a legend with the series names.
        /// </summary>
        public List<Legend> Legends = new List<Legend>();
        public event EventHandler<ToolTipEventArgs> GetToolTipText;
        private ToolTip _tip = new ToolTip();
        private string _tipText = "";
        private const int Margin = 50;

        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Only markers of Point series are hit, within MarkerSize pixels of their centre on each
        /// axis, and ignoreTransparent and requestedElement are not read; the library's chart tests
        /// the element types it is asked for.
        /// </summary>
        public HitTestResult[] HitTest(int x, int y, bool ignoreTransparent, ChartElementType requestedElement)
        {
            List<HitTestResult> hits = new List<HitTestResult>();
            foreach (Series s in Series)
                if (s.ChartType == SeriesChartType.Point)
                    foreach (DataPoint p in s.Points)
                        if (Math.Abs(X(p.XValue) - x) <= p.MarkerSize && Math.Abs(Y(p.YValues[0]) - y) <= p.MarkerSize)
                            hits.Add(new HitTestResult { ChartElementType = ChartElementType.DataPoint, Object = p });
            return hits.ToArray();
        }

        // The axis range: its Minimum and Maximum where set, else that of all points.
        private double[] Range(bool x)
        {
            Axis a = x ? ChartAreas[0].AxisX : ChartAreas[0].AxisY;
            double min = double.MaxValue, max = double.MinValue;
            foreach (Series s in Series)
                foreach (DataPoint p in s.Points)
                {
                    double v = x ? p.XValue : p.YValues[0];
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            if (!double.IsNaN(a.Minimum)) min = a.Minimum;
            if (!double.IsNaN(a.Maximum)) max = a.Maximum;
            if (min > max) { min = 0; max = 1; }
            return max > min ? new double[] { min, max } : new double[] { min - 1, max + 1 };
        }

        private float X(double v)
        {
            double[] r = Range(true);
            return (float)(Margin + (v - r[0]) / (r[1] - r[0]) * (Width - 2 * Margin));
        }

        private float Y(double v)
        {
            double[] r = Range(false);
            return (float)(Height - Margin - (v - r[0]) / (r[1] - r[0]) * (Height - 2 * Margin));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            Graphics g = e.Graphics;
            Axis ax = ChartAreas[0].AxisX, ay = ChartAreas[0].AxisY;
            g.DrawRectangle(Pens.Gray, Margin, Margin, Width - 2 * Margin, Height - 2 * Margin);
            double[] rx = Range(true), ry = Range(false);
            // Only the X axis reads Enabled, and only to hide its two range numbers; the Y range
            // numbers and both titles are drawn even on a disabled axis, which the library would
            // hide.
            if (ax.Enabled != AxisEnabled.False && ax.CustomLabels.Count == 0)
            {
                g.DrawString(rx[0].ToString("0.###"), Font, Brushes.Black, Margin, Height - Margin + 2);
                g.DrawString(rx[1].ToString("0.###"), Font, Brushes.Black, Width - Margin - 30, Height - Margin + 2);
            }
            foreach (CustomLabel l in ax.CustomLabels)
                g.DrawString(l.Text, Font, Brushes.Black, X((l.FromPosition + l.ToPosition) / 2) - 15, Height - Margin + 2);
            g.DrawString(ry[0].ToString("0.###"), Font, Brushes.Black, 2, Height - Margin - 8);
            g.DrawString(ry[1].ToString("0.###"), Font, Brushes.Black, 2, Margin - 8);
            g.DrawString(ax.Title, Font, Brushes.Black, Width / 2, Height - Margin + 18);
            g.DrawString(ay.Title, Font, Brushes.Black, 2, Margin - 30);
            foreach (Series s in Series)
            {
                using (Pen pen = new Pen(s.Color, s.BorderWidth))
                using (Brush brush = new SolidBrush(s.Color))
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        DataPoint p = s.Points[i];
                        float px = X(p.XValue), py = Y(p.YValues[0]);
                        if (s.ChartType == SeriesChartType.Line && i > 0)
                            g.DrawLine(pen, X(s.Points[i - 1].XValue), Y(s.Points[i - 1].YValues[0]), px, py);
                        if (s.ChartType == SeriesChartType.Point)
                        {
                            g.FillEllipse(brush, px - p.MarkerSize / 2f, py - p.MarkerSize / 2f, p.MarkerSize, p.MarkerSize);
                            // Point labels are drawn only for Point series; in the library a label
                            // set on a Line series point is shown as well.
                            g.DrawString(p.Label, Font, Brushes.Black, px + p.MarkerSize, py - 6);
                        }
                    }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (GetToolTipText == null || ChartAreas.Count == 0)
                return;
            ToolTipEventArgs args = new ToolTipEventArgs { X = e.X, Y = e.Y };
            GetToolTipText(this, args);
            if (args.Text != _tipText)
            {
                _tipText = args.Text;
                _tip.SetToolTip(this, _tipText);
            }
        }
    }
}
