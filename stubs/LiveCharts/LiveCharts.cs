// Stand-in for LiveCharts 0.9 (LiveCharts.dll): the series collection, the chart values and the
// X/Y mapper that the UMS client's BillingPerformance page builds its chart from. It keeps the
// values and the mapping; drawing is left to the chart control of LiveCharts.Wpf.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LiveCharts
{
    /// <summary>The values of one series.</summary>
    public interface IChartValues : IList
    {
    }

    /// <summary>A series as the chart sees it: its values and its title.</summary>
    public interface ISeriesView
    {
        IChartValues Values { get; set; }

        string Title { get; set; }
    }

    /// <summary>The values of a series, of any type that a mapper turns into points.</summary>
    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
        public ChartValues()
        {
        }

        public ChartValues(IEnumerable<T> collection)
            : base(collection)
        {
        }
    }

    /// <summary>The series of a chart, with the mapper that turns their values into points.</summary>
    public class SeriesCollection : ObservableCollection<ISeriesView>
    {
        public SeriesCollection()
        {
        }

        public SeriesCollection(object configuration)
        {
            Configuration = configuration;
        }

        /// <summary>Gets or sets the mapper of the values (a <see cref="Configurations.CartesianMapper{T}"/>).</summary>
        public object Configuration { get; set; }
    }
}

namespace LiveCharts.Configurations
{
    /// <summary>Makes the mappers that turn values into chart points.</summary>
    public static class Mappers
    {
        public static CartesianMapper<T> Xy<T>()
        {
            return new CartesianMapper<T>();
        }
    }

    /// <summary>Maps a value of type T to an X and a Y coordinate.</summary>
    public class CartesianMapper<T>
    {
        public Func<T, double> XMapper { get; private set; }

        public Func<T, double> YMapper { get; private set; }

        public CartesianMapper<T> X(Func<T, double> predicate)
        {
            XMapper = predicate;
            return this;
        }

        public CartesianMapper<T> Y(Func<T, double> predicate)
        {
            YMapper = predicate;
            return this;
        }
    }
}
