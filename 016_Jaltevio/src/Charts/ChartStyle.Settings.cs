using System.Collections.Generic;
using System.Drawing;

namespace Jaltevio.Charts
{
    /// <summary>
    /// The settings a chart style holds: a setting never set reads as null (a series is visible
    /// unless hidden), so a chart view can fall back on the next style for it.
    /// </summary>
    public partial class ChartStyle
    {
        private bool m_chartTitleVisible;
        private string m_chartTitle;
        private ChartTypeEnum? m_defaultChartType;
        /// <summary>
        /// A combination of chart types, fixed at construction: the property has no setter.
        /// </summary>
        private ChartTypeEnum m_allowedChartTypes;
        private Dictionary<long, string> m_seriesTitles = new Dictionary<long, string>();
        private Dictionary<long, string> m_xSeriesTitles = new Dictionary<long, string>();
        /// <summary>
        /// An entry may hold null; it reads the same as a series never given a color.
        /// </summary>
        private Dictionary<long, Color?> m_seriesColors = new Dictionary<long, Color?>();
        private Dictionary<long, bool> m_seriesVisible = new Dictionary<long, bool>();

        /// <summary>
        /// Creates a style for the chart types allowed (a combination of them).
        /// </summary>
        public ChartStyle(ChartTypeEnum allowedChartTypes)
        {
            m_allowedChartTypes = allowedChartTypes;
            Initialize();
        }

        public virtual bool ChartTitleVisible
        {
            get { return m_chartTitleVisible; }
            set { m_chartTitleVisible = value; }
        }

        public virtual string ChartTitle
        {
            get { return m_chartTitle; }
            set { m_chartTitle = value; }
        }

        public virtual ChartTypeEnum? DefaultChartType
        {
            get { return m_defaultChartType; }
            set { m_defaultChartType = value; }
        }

        public virtual ChartTypeEnum AllowedChartTypes
        {
            get { return m_allowedChartTypes; }
        }

        internal string GetSeriesTitle(long seriesIndex)
        {
            string title;
            // Null for a series never titled, the same as for one titled null.
            return m_seriesTitles.TryGetValue(seriesIndex, out title) ? title : null;
        }

        internal void SetSeriesTitle(long seriesIndex, string title)
        {
            m_seriesTitles[seriesIndex] = title;
        }

        internal string GetXSeriesTitle(long seriesIndex)
        {
            string title;
            return m_xSeriesTitles.TryGetValue(seriesIndex, out title) ? title : null;
        }

        internal void SetXSeriesTitle(long seriesIndex, string title)
        {
            m_xSeriesTitles[seriesIndex] = title;
        }

        internal Color? GetSeriesColor(long seriesIndex)
        {
            Color? color;
            return m_seriesColors.TryGetValue(seriesIndex, out color) ? color : null;
        }

        internal void SetSeriesColor(long seriesIndex, Color? color)
        {
            m_seriesColors[seriesIndex] = color;
        }

        internal bool GetSeriesVisible(long seriesIndex)
        {
            bool visible;
            // No entry means visible; only an explicit false hides a series.
            return m_seriesVisible.TryGetValue(seriesIndex, out visible) ? visible : true;
        }

        internal void SetSeriesVisible(long seriesIndex, bool visible)
        {
            m_seriesVisible[seriesIndex] = visible;
        }

        /// <summary>
        /// Returns a style with the same settings, changed independently of this one.
        /// </summary>
        public virtual object Clone()
        {
            // The constructor runs Initialize first; the copied fields then overwrite whatever it
            // set.
            ChartStyle clone = new ChartStyle(m_allowedChartTypes);
            clone.m_chartTitleVisible = m_chartTitleVisible;
            clone.m_chartTitle = m_chartTitle;
            clone.m_defaultChartType = m_defaultChartType;
            // Each map is copied, so setting a series on the clone never changes this style; keys
            // and values are values or immutable strings, so a shallow copy is enough.
            clone.m_seriesTitles = new Dictionary<long, string>(m_seriesTitles);
            clone.m_xSeriesTitles = new Dictionary<long, string>(m_xSeriesTitles);
            clone.m_seriesColors = new Dictionary<long, Color?>(m_seriesColors);
            clone.m_seriesVisible = new Dictionary<long, bool>(m_seriesVisible);
            return clone;
        }
    }
}
