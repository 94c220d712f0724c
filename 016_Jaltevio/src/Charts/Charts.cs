namespace Jaltevio.Charts
{
    using global::System;
    using global::System.Drawing;

    using Jaltevio.Math;
    using Jaltevio.System.Generic;

    /// <summary>
    ///     Determines the chart-types a chart can be drawn as.
    /// </summary>
    [Flags]
    public enum ChartTypeEnum : ushort
    {
        /// <summary> Bar chart.</summary>
        ctBar = 1,
        /// <summary> Line chart.</summary>
        ctLine = 2,
        /// <summary> Scatter chart.</summary>
        ctScatter = 4,
        /// <summary> Area chart.</summary>
        ctArea = 8
    }

    /// <summary>
    ///     Provides properties used by <see cref="IChartable2D"/> for settings.
    ///     When <see cref="IChartStyle"/> is null, <see cref="IChartable2D.DefaultChartStyle"/> is used.
    /// </summary>
    public interface IChartStyle
    {
        /// <summary>
        ///     Gets or sets a value indicating whether <see cref="ChartTitle"/> used or not.
        /// </summary>
        bool ChartTitleVisible
        {
            get;
            set;
        }

        /// <summary>
        ///     Gets or sets a value that is drawn as a Title of a chart.
        /// </summary>
        string ChartTitle
        {
            // Drawn only while ChartTitleVisible is true.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a legend title for  <see cref="IChartable2D.Series"/>.
        /// And <see cref="XSeriesTitle"/> for <see cref="IChartable2D.XSeries"/>
        /// </summary>
        IIndexer<string, long> SeriesTitle { get; }

        /// <summary>
        /// Gets or sets a legend title for <see cref="IChartable2D.XSeries"/> if <see cref="ChartStyleProperty.XValueMember"/> is set
        /// </summary>
        IIndexer<string, long> XSeriesTitle { get; }

        /// <summary>
        /// Gets or sets a color for <see cref="IChartable2D.Series"/>.
        /// </summary>
        /// <remarks>If it is uninitialized, <see cref="IChartable2D.DefaultChartStyle"/> is used.</remarks>
        IIndexer<Color?, long> SeriesColor { get; }

        /// <summary>
        /// Gets or sets a visibility.
        /// </summary>
        IIndexer<bool, long> SeriesVisible { get; }

        /// <summary>
        /// Gets or sets the default chart-type
        /// </summary>
        /// <remarks>Used If initialized.</remarks>
        ChartTypeEnum? DefaultChartType { get; set; }

        /// <summary>
        /// Gets the allowed chart-types
        /// </summary>
        ChartTypeEnum AllowedChartTypes { get; }
    }

    /// <summary>
    ///     Provides an interface to obtain a 2D charts.
    /// </summary>
    public interface IChartable2D
    {
        /// <summary>
        /// Gets a count of sagments of macroscopic chart
        /// </summary>
        int SeriesCount
        {
            // Expected to agree with the number of entries reachable through Series, Bounds and
            // the per-series style indexers.
            get;
        }

        /// <summary>
        ///     Gets a plotting data, <see cref="double"/> array has <see cref="Array.GetLongLength"/>: count of points on X-axis, each item is a point on Y-axis.
        /// </summary>
        /// <remarks>Array is not always <see cref="XSeries"/> sized.</remarks>
        IReadOnlyIndexer<double[], int> Series
        {
            // Each array is one series' Y values, one per X position; its length may differ from
            // the matching XSeries array, so index within the shorter length when pairing the two.
            get;
        }

        /// <summary>
        ///    Gets a X axis plotting data, <see cref="double"/>
        /// </summary>
        IReadOnlyIndexer<double[], int> XSeries
        {
            // Indexed like Series; an entry pairs its X values with the same-numbered Y series,
            // and titles for these come from XSeriesTitle.
            get;
        }

        /// <summary>
        ///     Gets or sets <see cref="IChartStyle"/> for customize this chart-view.
        /// </summary>
        IChartStyle ChartStyle
        {
            // Null is allowed; readers then fall back to DefaultChartStyle rather than failing.
            get;
            set;
        }

        /// <summary>
        /// Gets a standerd chart-style. It is setted if <see cref="ChartStyle"/> is uninitialized
        /// </summary>
        IChartStyle DefaultChartStyle
        {
            // Used whenever ChartStyle is null, and for any series whose colour in ChartStyle is
            // left null.
            get;
        }

        /// <summary>
        /// Gets a boundary for each <see cref="Series"/> items.
        /// The item is a series.
        /// </summary>
        IIndexer<IRangeD, int> Bounds
        {
            // One range per Series entry, using the same int index; the range describes that
            // series' Y values and sizes the value axis.
            get;
        }

        /// <summary>
        /// Gets a boundary for each <see cref="XSeries"/> items.
        /// The item is a series.
        /// </summary>
        IIndexer<IRangeD, int> XBounds
        {
            // One range per XSeries entry, using the same int index, so axis scaling follows the X
            // array itself rather than the Y array's length.
            get;
        }
    }
}
