namespace Jaltevio.Charts
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text;
    using global::System.Drawing;
    using global::System.Drawing.Drawing2D;
    using C1.Win.C1Chart;
    using global::System.IO;

    /// <summary>
    /// Represents an AlarmZone style, used for creating a new AlarmZone
    /// </summary>
    public class AlarmZoneStyle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmZoneStyle"/> class using default properties.
        /// </summary>
        public AlarmZoneStyle()
        {
            // Defaults give a light gray zone with black foreground and a backward diagonal hatch
            // that stays hidden until PatternVisible is set.
            this.BackColor = Color.LightGray;
            this.ForeColor = Color.Black;
            this.PatternStyle = HatchStyle.BackwardDiagonal;
            this.PatternVisible = false;
        }

        /// <summary>
        /// Returns or sets the backcolor of the AlarmZone.
        /// </summary>
        public Color BackColor { get; set; }
        /// <summary>
        /// Returns or sets the forecolor of the AlarmZone.
        /// </summary>
        public Color ForeColor { get; set; }
        /// <summary>
        /// Returns or sets the pattern style of the AlarmZone.
        /// </summary>
        public HatchStyle PatternStyle { get; set; }
        /// <summary>
        /// Returns or sets the pattern visibility of the AlarmZone.
        /// </summary>
        public bool PatternVisible { get; set; }

        /// <summary>
        /// Returns a new AlarmZone with the specified properties of the AlarmZoneStyle object.
        /// </summary>
        /// <returns></returns>
        public AlarmZone CreateNewAlarmZone()
        {
            // Each call returns a separate AlarmZone, so changing this style later does not affect
            // zones already created.
            AlarmZone alarmZone = new C1.Win.C1Chart.AlarmZone();

            alarmZone.BackColor = this.BackColor;
            alarmZone.ForeColor = this.ForeColor;
            alarmZone.PatternStyle = this.PatternStyle;
            alarmZone.PatternVisible = this.PatternVisible;
            
            return alarmZone;
        }
    }

    /// <summary>
    /// Represents an IChartStyle repository, uses the type to identify which IChartStyle object should be returned
    /// </summary>
    public class ChartStyleDictionary : Dictionary<Type, IChartStyle>, IChartStyleDictionary
    {
    }

    /// <summary>
    /// Represents a helper to sequentially access a chart styles.
    /// </summary>
    public class ChartStyleHelper
    {
        /// <summary>
        /// Holds the reference to the IChartStyle objects to access consequently.
        /// </summary>
        IChartStyle m_mainStyle, m_defaultMainStyle, m_dataStyle, m_defaultDataStyle;

        /// <summary>
        /// Constructs a new ChartStyleHelper object and initializes it with references to the specified styles.
        /// </summary>
        /// <param name="mainStyle">The main style to access first.</param>
        /// <param name="defaultMainStyle">The fourth style to access.</param>
        /// <param name="dataStyle">The second style to access.</param>
        /// <param name="defaultDataStyle">The third style to access.</param>
        public ChartStyleHelper(IChartStyle mainStyle, IChartStyle defaultMainStyle, IChartStyle dataStyle, IChartStyle defaultDataStyle)
        {
            m_mainStyle = mainStyle;
            m_defaultMainStyle = defaultMainStyle;
            m_dataStyle = dataStyle;
            m_defaultDataStyle = defaultDataStyle;
        }

        /// <summary>
        /// Determines whether the give PropertyInfo is a nullable.
        /// </summary>
        /// <param name="propertyInfo">The PropertyInfo to check.</param>
        /// <returns>True, if the PropertyInfo is a nullable, false otherwise.</returns>
        private bool IsNullable(global::System.Reflection.PropertyInfo propertyInfo)
        {
            // Treats Nullable<T> return types as nullable; reference types return false here.
            return Nullable.GetUnderlyingType(propertyInfo.GetGetMethod().ReturnType) != null;
        }

        /// <summary>
        /// Checks whether the value of a nullable property has a value.
        /// </summary>
        /// <param name="propertyInfo">The nullable PropertyInfo to query.</param>
        /// <param name="propertyValue">The property value to query.</param>
        /// <returns>True, if the nullable has a value, false otherwise.</returns>
        private bool NullableHasValue(global::System.Reflection.PropertyInfo propertyInfo, Object propertyValue)
        {
            // A boxed Nullable<T> without a value arrives as null, so a null check is enough.
            return propertyValue != null;
        }

        /// <summary>
        /// Returns the value of the given property for the given object. 
        /// For nullables it returns the value without bothering the user to check whether the nullable has a value.
        /// </summary>
        /// <param name="obj">The object to query.</param>
        /// <param name="property">The propertyInfo of the property to query.</param>
        /// <param name="index">The index of the property to query, if any. Can be null in case the propertty is not indexed.</param>
        /// <returns></returns>
        public Object GetPropertyValue(Object obj, global::System.Reflection.PropertyInfo property, int? index)
        {
            // A missing style level returns null, which lets the lookup fall through to the next
            // level.
            if (obj == null)
                return null;
            object value = property.GetValue(obj, null);
            if (!index.HasValue || value == null)
                return value;

            // Indexed lookups read the property's value first, then call its "Item" indexer with
            // the index; a null value returns null so the next level is tried.
            property = value.GetType().GetProperty("Item");
            return property.GetValue(value, new object[] { index.Value });
        }

        /// <summary>
        /// Returns the first non-null value of the specified property among the previously specified IChartStyle objects.
        /// </summary>
        /// <param name="propertyName">The name of the property to query</param>
        /// <param name="index">The index of the property to query, if any. Can be null for non-indexed properties.</param>
        /// <returns></returns>
        public Object GetPropertyValue(string propertyName, int? index)
        {
            // The name must match a property on IChartStyle; an unknown name gives a null
            // PropertyInfo.
            global::System.Reflection.PropertyInfo propertyInfo = typeof(IChartStyle).GetProperty(propertyName);
            Object value;

            // Order is main, data, default data, then default main, which is not the order of the
            // constructor arguments.
            value = GetPropertyValue(m_mainStyle, propertyInfo, index);
            if (value != null) return value;

            value = GetPropertyValue(m_dataStyle, propertyInfo, index);
            if (value != null) return value;

            value = GetPropertyValue(m_defaultDataStyle, propertyInfo, index);
            if (value != null) return value;

            value = GetPropertyValue(m_defaultMainStyle, propertyInfo, index);
            // The last level's value is returned even when null, so null means no level set the
            // property.
            return value;
        }

        /// <summary>
        /// Returns the first non-null value of the specified property among the previously specified IChartStyle objects.
        /// </summary>
        /// <param name="propertyName">The name of the property to query</param>
        /// <returns></returns>
        public Object GetPropertyValue(string propertyName)
        {
            return GetPropertyValue(propertyName, null);
        }

        /// <summary>
        /// Gets or sets the first IChartStyle object to query.
        /// </summary>
        public IChartStyle Main
        {
            get { return m_mainStyle; }
            set { m_mainStyle = value; }
        }

        /// <summary>
        /// Gets or sets the last IChartStyle object to query.
        /// </summary>
        public IChartStyle DefaultMain
        {
            get { return m_defaultMainStyle; }
            set { m_defaultMainStyle = value; }
        }
    }
}
