// Stand-in for LiveCharts.Wpf 0.9 (LiveCharts.Wpf.dll): the cartesian chart, its axes and the
// line series that the UMS client's BillingPerformance page names in XAML and code. The chart
// keeps its series and axes; it draws no plot.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
    /// <summary>An axis of a cartesian chart.</summary>
    public class Axis : FrameworkElement
    {
        /// <summary>Gets or sets the function that turns an axis value into its label.</summary>
        public Func<double, string> LabelFormatter { get; set; }
    }

    /// <summary>The axes on one side of a chart.</summary>
    public class AxesCollection : ObservableCollection<Axis>
    {
    }

    /// <summary>A series of a chart.</summary>
    public abstract class Series : FrameworkElement, ISeriesView
    {
        public IChartValues Values { get; set; }

        public string Title { get; set; }
    }

    /// <summary>A series drawn as a line through its points.</summary>
    public class LineSeries : Series
    {
    }

    /// <summary>A chart with X and Y axes.</summary>
    public class CartesianChart : Control
    {
        public CartesianChart()
        {
            AxisX = new AxesCollection();
            AxisY = new AxesCollection();
        }

        public SeriesCollection Series { get; set; }

        public AxesCollection AxisX { get; set; }

        public AxesCollection AxisY { get; set; }
    }
}
