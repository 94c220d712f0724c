/*
 * Runs a three-step kriging workflow (variogram computation, model fitting, filtering) through a
 * KrigingView, and plots each computed variogram as a square chart in a single scrolling row. When
 * the variogram step view publishes new variograms, the row is rebuilt with one chart per
 * variogram. When the selected model is replaced, or reports a change itself, the model curves are
 * redrawn on a second chart group of every chart. The chart the user clicks becomes the current
 * one: it gets a raised border, its index goes to the model step view, and it is painted into a
 * multi-image view item that exists while the activity is active. Settings are copied into the
 * step views at construction, and the model-fitting ones are copied again whenever the kriging
 * settings change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Charts;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Filtering.Kriging;
using Jaltevio.Math;
using Jaltevio.Microscopy;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

#pragma warning disable 0618

namespace Aphelion4.Activities
{
  /// <summary>
  /// Holds the step view shown top right, the chart gallery shown at the bottom, the current chart
  /// and the model whose change events are currently subscribed.
  /// </summary>
  public class Kriging : Activity
  {
		/// <summary>
		/// Its Tag is expected to hold the DockContent whose tab text follows the current step.
		/// </summary>
		private Aphelion4.Controls.KrigingView m_krigingView;
    /// <summary>
    /// Gallery position doubles as the variogram index: SelectedVariogram, ShowModel and
    /// UpdateCutLevelSeries all treat the n-th chart as variogram n.
    /// </summary>
    private FlowLayoutPanel m_chartGallery;
    /// <summary>
    /// Assign through CurrentChartView, not directly, so border, selection and cut line stay in
    /// step.
    /// </summary>
    private Jaltevio.Charts.ChartView m_currentChartView;


    private ControlCollection m_topRightContextualViews = new ControlCollection();
    public override ControlCollection TopRightContextualViews => m_topRightContextualViews;

    private ControlCollection m_bottomContextualViews = new ControlCollection();
    public override ControlCollection BottomContextualViews => m_bottomContextualViews;

    public Kriging():
			base(
        new LIString("Activity.Kriging Model Generation"),
				Aphelion4.Properties.Resources.Kriging_48,
				ActivityPrivilegeLevelEnum.aplBoth,
				true
			)
    {
      // No wrapping plus auto-scroll lines the charts up in one horizontal row, and the resize
      // handler keeps them square.
      m_chartGallery = new FlowLayoutPanel();
      m_chartGallery.AutoScroll = true;
      m_chartGallery.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_chartGallery.Dock = DockStyle.Fill;
      m_chartGallery.WrapContents = false;
      m_chartGallery.Resize += OnChartGalleryResize;

			m_krigingView = new Aphelion4.Controls.KrigingView();
      // m_stepTitle is already filled here because field initializers run before the constructor
      // body.
      m_krigingView.Text = m_stepTitle[0];
      m_topRightContextualViews.Add(m_krigingView);

      m_chartGallery.Text = Jaltevio.Library.LocalizedString("Aphelion4.Controls.Variograms");
      m_bottomContextualViews.Add(m_chartGallery);

      // This shape set is what the multi-image view item shows, and the flag keeps it out of the
      // viewers view.
      m_variogramSS = new ShapeSet();
      ExtendedPropertiesHelper.Name[m_variogramSS] = new LIString("Kriging.Variogram");
      ExtendedPropertiesHelper.Value[m_variogramSS, m_showInViewersViewPropertyName] = false;

      // Kernel size and OverwriteImages are copied only here, whereas the model-fitting values are
      // copied again by OnKrigingSettingsPropertyChanged.
      m_krigingView.VariogramStepView.StepsCount = Application.Settings.Kriging.DefaultMaximumOffset;
      m_krigingView.ModelStepView.ModelAutoFill = Application.Settings.Kriging.ModelAutoFill;
      m_krigingView.ModelStepView.ModelAutoFillMaximumFunctionCount = Application.Settings.Kriging.ModelAutoFillMaximumFunctionCount;
      m_krigingView.ModelStepView.ModelAutoFillMinimumErrorVariation = Application.Settings.Kriging.ModelAutoFillMinimumErrorVariation;
      m_krigingView.ModelStepView.IncludeSinusCardinal = Application.Settings.Kriging.IncludeSinusCardinal;
      // The 'as' cast yields null if the project collection is not that exact type.
      m_krigingView.ModelStepView.Models = Application.Project.KrigingModels as StrongCollection<Jaltevio.Images.Filtering.Kriging.IModel>;
      m_krigingView.ModelStepView.SillAutoFitLocked = Application.Settings.Kriging.SillAutoFitLocked;

      m_krigingView.FilterStepView.KernelSize.X = Application.Settings.Kriging.KernelSize.X;
      m_krigingView.FilterStepView.KernelSize.Y = Application.Settings.Kriging.KernelSize.Y;
      m_krigingView.FilterStepView.OverwriteImages = Application.Settings.Kriging.OverwriteImages;

      m_krigingView.PropertyChanged += OnKrigingViewPropertyChanged;
      m_krigingView.ModelStepView.PropertyChanged += OnModelStepViewPropertyChanged;
      m_krigingView.VariogramStepView.PropertyChanged += OnVariogramStepViewPropertyChanged;
      Application.Settings.Kriging.PropertyChanged += OnKrigingSettingsPropertyChanged;

      Helper.SetHelp(m_krigingView.VariogramStepView, "Documentation.Kriging.Variograms");
			Helper.SetHelp(m_krigingView.ModelStepView, "Documentation.Kriging.Model");
			Helper.SetHelp(m_krigingView.FilterStepView, "Documentation.Kriging.Filtering");
      Helper.SetHelp(m_chartGallery, "Documentation.Kriging.KES");
    }

    /// <summary>
    /// Squares every chart to 95% of the gallery's client height, e.g. a client height of 200 gives
    /// 190 by 190. Newly built charts start at 90% of Height until the next resize.
    /// </summary>
    private void OnChartGalleryResize(object sender, EventArgs e)
    {
      foreach (Control c in m_chartGallery.Controls)
        c.Height = c.Width = (int)(m_chartGallery.ClientSize.Height * 0.95);
    }

    /// <summary>
    /// A click on a chart makes it the current chart.
    /// </summary>
    private void OnChartViewMouseUp(object sender, MouseEventArgs e)
    {
      CurrentChartView = sender as Jaltevio.Charts.ChartView;
    }

    /// <summary>
    /// Cancelling keeps the item open, so it cannot be closed while this handler is attached.
    /// </summary>
    private void OnVariogramMIVItemClosing(object sender, CancelEventArgs e)
    {
      e.Cancel = true;
    }

    /// <summary>
    /// Paints the current chart into the multi-image view control. It switches the chart to a flat
    /// border, numeric annotations and outside ticks, draws into the control's client rectangle,
    /// then puts back the gallery look: the raised border set for the current chart, value labels
    /// and no ticks. Does nothing when there is no current chart.
    /// </summary>
    private void OnVariogramPaint(object sender, PaintEventArgs e)
    {
      if (m_currentChartView == null) return;
      using (new SuspendUpdateRestorer(m_currentChartView))
      {
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).Style.Border.BorderStyle = C1.Win.C1Chart.BorderStyleEnum.Flat;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.Values;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.Values;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.TickMajor = C1.Win.C1Chart.TickMarksEnum.Outside;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.TickMinor = C1.Win.C1Chart.TickMarksEnum.Outside;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.TickMajor = C1.Win.C1Chart.TickMarksEnum.Outside;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.TickMinor = C1.Win.C1Chart.TickMarksEnum.Outside;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).Draw(e.Graphics, ((Control)sender).ClientRectangle);
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).Style.Border.BorderStyle = C1.Win.C1Chart.BorderStyleEnum.RaisedContour;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.ValueLabels;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.ValueLabels;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.TickMajor = C1.Win.C1Chart.TickMarksEnum.None;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.TickMinor = C1.Win.C1Chart.TickMarksEnum.None;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.TickMajor = C1.Win.C1Chart.TickMarksEnum.None;
        (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.TickMinor = C1.Win.C1Chart.TickMarksEnum.None;
      }
    }
  
    /// <summary>
    /// Keeps the docked tab title equal to the title of the step now shown, indexing m_stepTitle by
    /// CurrentStep (0 to 2).
    /// </summary>
    private void OnKrigingViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(Aphelion4.Controls.KrigingView.CurrentStep))
        (m_krigingView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = m_stepTitle[m_krigingView.CurrentStep];
    }
  
    /// <summary>
    /// Moves the change subscription from the old model to the new one before redrawing.
    /// Unsubscribing first stops a replaced model from still triggering redraws.
    /// </summary>
    private void OnModelStepViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(ModelStepView.Model))
      {
        if (m_model != null)
          (m_model as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= OnModelPropertyChanged;
  
        m_model = m_krigingView.ModelStepView.Model;
  
        if (m_model != null)
          (m_model as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += OnModelPropertyChanged;
  
        ShowModel();
      }
    }
  
    /// <summary>
    /// Any property change on the subscribed model redraws the model curves on all charts.
    /// </summary>
    private void OnModelPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      ShowModel();
    }
  
    /// <summary>
    /// Only the model-fitting values are refreshed; filter settings stay as set in the constructor.
    /// </summary>
    private void OnKrigingSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      m_krigingView.ModelStepView.ModelAutoFill = Application.Settings.Kriging.ModelAutoFill;
      m_krigingView.ModelStepView.ModelAutoFillMaximumFunctionCount = Application.Settings.Kriging.ModelAutoFillMaximumFunctionCount;
      m_krigingView.ModelStepView.ModelAutoFillMinimumErrorVariation = Application.Settings.Kriging.ModelAutoFillMinimumErrorVariation;
      m_krigingView.ModelStepView.IncludeSinusCardinal = Application.Settings.Kriging.IncludeSinusCardinal;
      m_krigingView.ModelStepView.SillAutoFitLocked = Application.Settings.Kriging.SillAutoFitLocked;
    }
    
    /// <summary>
    /// Indexed by outer variogram entry in ShowVariogram and by direction in ShowModel, so neither
    /// count may exceed seven. Index 4 colours the covariance line and index 6 the cut line.
    /// </summary>
    private Color[] m_colors = { Color.Red, Color.LightGreen, Color.Blue, Color.Cyan, Color.Orange, Color.Blue, Color.Black };
    /// <summary>
    /// Indexed by the KrigingView's CurrentStep: variograms, model fitting, filtering.
    /// </summary>
    private string[] m_stepTitle = { Jaltevio.Library.LocalizedString("Aphelion4.Kriging.Variograms Computation"), Jaltevio.Library.LocalizedString("Aphelion4.Kriging.Model Fitting"), Jaltevio.Library.LocalizedString("Aphelion4.Kriging.Filtering") };

    /// <summary>
    /// Returns the checked image at the given position, or null if that entry is not an Image.
    /// </summary>
    private Jaltevio.Images.Image CheckedImage(int index)
    {
      return ((global::System.Collections.Generic.IList<object>)m_krigingView.VariogramStepView.CheckedImages)[index] as Jaltevio.Images.Image;
    }
    
    /// <summary>
    /// A new Variograms value rebuilds the gallery with one chart per variogram,
    /// variograms[0].Length in all. The charts are selected and then get model curves. A
    /// SelectedVariogramIndex change only moves the cut line from the previous chart to the new
    /// one.
    /// </summary>
    private void OnVariogramStepViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(VariogramStepView.Variograms))
      {
        m_chartGallery.Controls.Clear();

        var variograms = m_krigingView.VariogramStepView.Variograms;

        if (m_krigingView.VariogramStepView.Variograms != null)
        {
          // Entry [First, Second] of this matrix, for each variogram's variable pair, gives the
          // level of that chart's covariance line.
          var m = m_krigingView.VariogramStepView.VarianceMatrix();
          var colCount = (int)m.ColCount;

          for (int index = 0; index < variograms[0].Length; ++index)
          {
            ChartView chartView = new ChartView();
            // Initial size, replaced by the 95% rule on the next gallery resize.
            chartView.Height = chartView.Width = (int)(m_chartGallery.Height * 0.9);
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY2.Visible = false;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.Thickness = 1;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.Thickness = 1;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.ValueLabels;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.ValueLabels;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.TickMajor = C1.Win.C1Chart.TickMarksEnum.None;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisX.TickMinor = C1.Win.C1Chart.TickMarksEnum.None;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.TickMajor = C1.Win.C1Chart.TickMarksEnum.None;
            (chartView.Controls[0] as C1.Win.C1Chart.C1Chart).ChartArea.AxisY.TickMinor = C1.Win.C1Chart.TickMarksEnum.None;
            // The handler is attached before the chart joins the gallery, so a click on any chart
            // can select it.
            chartView.MouseUp += OnChartViewMouseUp;
            var varPair = m_krigingView.VariogramStepView.VariablePair(index);
            ShowVariogram(chartView.Controls[0] as C1.Win.C1Chart.C1Chart, variograms, index, m[varPair.First, varPair.Second], m_krigingView.VariogramStepView.VariogramName(index));
            m_chartGallery.Controls.Add(chartView);
          }

          // Selecting the first chart also sends index 0 to the model step view and refreshes its
          // cut line.
          if (m_chartGallery.Controls.Count > 0)
            CurrentChartView = m_chartGallery.Controls[0] as Jaltevio.Charts.ChartView;
        }
        else
          CurrentChartView = null;

        // Fresh charts have an empty second group, so an existing model must be drawn again.
        if (m_model != null)
          ShowModel();

        Application.MainForm.ActivatePanel(m_chartGallery);
      }
      else if (e.PropertyName == nameof(VariogramStepView.SelectedVariogramIndex))
        UpdateCutLevelSeries((int)e.PreviousValue);
    }

    /// <summary>
    /// Setting flattens the old chart's border, raises the new one's, and invalidates the
    /// multi-image item so OnVariogramPaint redraws it. For a non-null chart it sends the gallery
    /// index to the model step view and refreshes the cut line, with -1 meaning no previous chart
    /// to hide.
    /// </summary>
    private Jaltevio.Charts.ChartView CurrentChartView
    {
      get
      {
        return m_currentChartView;
      }
      set
      {
        if (m_currentChartView != null)
          (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).Style.Border.BorderStyle = C1.Win.C1Chart.BorderStyleEnum.Flat;
        m_currentChartView = value;
        if (m_currentChartView != null)
          (m_currentChartView.Controls[0] as C1.Win.C1Chart.C1Chart).Style.Border.BorderStyle = C1.Win.C1Chart.BorderStyleEnum.RaisedContour;
        m_variogramMIVItem.Invalidate(true);
        if (m_currentChartView != null)
        {
          m_krigingView.ModelStepView.SelectedVariogram = m_chartGallery.Controls.IndexOf(m_currentChartView);
          UpdateCutLevelSeries(-1);
        }
      }
    }

    /// <summary>
    /// Relies on the cut line being the last series of Group0, as ShowVariogram adds it. Example:
    /// previous 2, selected 0, CutLevel 0.5 hides chart 2's line and shows chart 0's at y = 0.5
    /// from 0 to maxX. A null CutLevel hides the selected chart's line as well. Out-of-range
    /// indices are skipped.
    /// </summary>
    private void UpdateCutLevelSeries(int previousSelectedIndex)
    {
      if (previousSelectedIndex >= 0 && m_chartGallery.Controls.Count > previousSelectedIndex)
      {
        var chart = m_chartGallery.Controls[previousSelectedIndex].Controls[0] as C1.Win.C1Chart.C1Chart;
        var series = chart.ChartGroups.Group0.ChartData.SeriesList[chart.ChartGroups.Group0.ChartData.SeriesList.Count - 1];
        series.Display = C1.Win.C1Chart.SeriesDisplayEnum.Hide;
      }

      var index = m_krigingView.VariogramStepView.SelectedVariogramIndex;
      if (index >= 0 && m_chartGallery.Controls.Count > index)
      {
        var chart = m_chartGallery.Controls[index].Controls[0] as C1.Win.C1Chart.C1Chart;
        var series = chart.ChartGroups.Group0.ChartData.SeriesList[chart.ChartGroups.Group0.ChartData.SeriesList.Count - 1];
        if (m_krigingView.VariogramStepView.CutLevel.HasValue)
        {
          series.Y[0] = m_krigingView.VariogramStepView.CutLevel.Value;
          series.Y[1] = m_krigingView.VariogramStepView.CutLevel.Value;
        }
        series.Display = m_krigingView.VariogramStepView.CutLevel.HasValue ? C1.Win.C1Chart.SeriesDisplayEnum.Show : C1.Win.C1Chart.SeriesDisplayEnum.Hide;
      }

      m_variogramMIVItem.Invalidate(true);
    }

    /// <summary>
    /// Adds one line per outer entry of variograms, indexed [entry][variogram][offset]. Offset k is
    /// plotted at x = (k+1), or (k+1)·√2 for entries from the third on. With three offsets, entry 2
    /// lies at about 1.414, 2.828 and 4.243.
    /// </summary>
    private void ShowVariogram(C1.Win.C1Chart.C1Chart chart, double[][][] variograms, int variogramIndex, double covariance, String variogramName)
    {
      var pair = m_krigingView.VariogramStepView.VariablePair(variogramIndex);
      var stepCount = variograms[0][0].Length;

      // The series are built inside a PropertyRestore scope on the chart's Repaint property, set
      // to false.
      using (new PropertyRestore(chart, "Repaint", false))
      {
        chart.Header.Visible = true;
        chart.Header.Text = variogramName;
        chart.ChartGroups.Group0.ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;

        for (int step = 0; step < variograms.Length; ++step)
        {
          var serie = chart.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
          serie.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
          serie.LineStyle.Color = m_colors[step];
          double wx = step < 2 ? 1.0 : System.Math.Sqrt(2.0);
          for (int offset = 0; offset < stepCount; ++offset)
          {
            serie.X.Add((offset + 1) * wx);
            serie.Y.Add(variograms[step][variogramIndex][offset]);
          }
        }

        // These extremes cover only the variogram series, because the covariance and cut lines are
        // added afterwards.
        var cd = chart.ChartGroups.Group0.ChartData;
        var minY = cd.MinY;
        var maxY = cd.MaxY;
        var maxX = cd.MaxX;
        // The y range always includes 0 and the covariance, then is padded by 20%, except below
        // for a pair of one variable. Example: data 0.1 to 0.8, covariance 1.0 gives 0 to 1.0 and
        // pad 0.2, so 0 to 1.2, or -0.2 to 1.2 for a cross pair.
        minY = System.Math.Min(System.Math.Min(minY, covariance), 0.0);
        maxY = System.Math.Max(System.Math.Max(maxY, covariance), 0.0);
        var ma2 = 0.2 * (maxY - minY);
        minY -= pair.First == pair.Second ? 0.0 : ma2;
        maxY += ma2;

        var axisX = chart.ChartArea.AxisX;
        var axisY = chart.ChartArea.AxisY;
        var axisY2 = chart.ChartArea.AxisY2;
        // X runs from 0 to the largest plotted distance, and the two horizontal lines below span
        // exactly this range.
        axisX.SetMinMax(0.0, maxX);
        axisY.SetMinMax(minY, maxY);
        axisY2.SetMinMax(minY, maxY);
        axisY.Origin = 0.0;

        // Dashed horizontal line at the covariance of this variogram's variable pair.
        var covSerie = cd.SeriesList.AddNewSeries();
        covSerie.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
        covSerie.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Dash;
        covSerie.LineStyle.Color = m_colors[4];
        covSerie.X.Add(0.0);
        covSerie.X.Add(maxX);
        covSerie.Y.Add(covariance);
        covSerie.Y.Add(covariance);

        // Added last and hidden, with y = 0 placeholders; UpdateCutLevelSeries finds it by being
        // last and fills in its height.
        var cutSerie = cd.SeriesList.AddNewSeries();
        cutSerie.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
        cutSerie.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Dash;
        cutSerie.LineStyle.Color = m_colors[6];
        cutSerie.X.Add(0.0);
        cutSerie.X.Add(maxX);
        cutSerie.Y.Add(0);
        cutSerie.Y.Add(0);
        cutSerie.Display = C1.Win.C1Chart.SeriesDisplayEnum.Hide;

        chart.ChartGroups.Group0.Visible = true;
        chart.ChartArea.Visible = true;
      }
    }

    /// <summary>
    /// Redraws model curves on every chart, using the variogram's offset count and 10 samples per
    /// unit offset. Does nothing until variograms exist.
    /// </summary>
    private void ShowModel()
    {
      var variograms = m_krigingView.VariogramStepView.Variograms;
      if (variograms == null) return;

      for (int index = 0; index < m_chartGallery.Controls.Count; ++index)
      {
        ChartView chartView = (ChartView)m_chartGallery.Controls[index];
        ShowModel(chartView.Controls[0] as C1.Win.C1Chart.C1Chart, m_model, index, variograms[0][0].Length, 10, m_krigingView.VariogramStepView.Directions);
        m_variogramMIVItem.Invalidate(true);
      }
    }

    /// <summary>
    /// Clears the second group first, so a null model leaves the chart with no curves. For each
    /// direction (xs, ys), sample s is evaluated at ((s+1)/sampling)·(xs, ys) and plotted at its
    /// length. Example: direction (1,1), sampling 10, maximumOffset 5 gives 50 points, from x ≈
    /// 0.141 to x ≈ 7.07.
    /// </summary>
    private void ShowModel(C1.Win.C1Chart.C1Chart chart, Jaltevio.Images.Filtering.Kriging.IModel model, int variogramIndex, int maximumOffset, int sampling, Jaltevio.Geometry.INgbGraph directions)
    {
      using (new PropertyRestore(chart, "Repaint", false))
      {
        chart.ChartGroups.Group1.ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;
        chart.ChartGroups.Group1.ChartData.SeriesList.Clear();

        if (model == null) return;

        var pair = m_krigingView.VariogramStepView.VariablePair(variogramIndex);
        var stepCount = maximumOffset * sampling;

        for (int index = 0; index < directions.Count; ++index)
        {
          var serie = chart.ChartGroups.Group1.ChartData.SeriesList.AddNewSeries();
          serie.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
          serie.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Dash;
          serie.LineStyle.Color = m_colors[index];
          // Direction components are truncated to integers before scaling.
          int xs = (int)directions[index].X.Value;
          int ys = (int)directions[index].Y.Value;
          for (int step = 0; step < stepCount; ++step)
          {
            double wx = (step + 1.0) / sampling * xs;
            double wy = (step + 1.0) / sampling * ys;
            double value = model.Value(pair.First, pair.Second, wx, wy, 0.0);
            serie.X.Add(System.Math.Sqrt(wx * wx + wy * wy));
            serie.Y.Add(value);
          }
        }

        chart.ChartGroups.Group1.Visible = true;
      }
    }

    /// <summary>
    /// Shared key for the extended property that hides a shape set from the viewers view.
    /// </summary>
    protected static LIString m_showInViewersViewPropertyName = new LIString("Property.Object.ShowInViewersView");

    /// <summary>
    /// Displayed by the multi-image view item; its window data is cleared on deactivation.
    /// </summary>
    private ShapeSet m_variogramSS;

    /// <summary>
    /// Created anew on each activation; stays null until the first one.
    /// </summary>
    private Jaltevio.Images.MultiImageView.Item m_variogramMIVItem;

    /// <summary>
    /// The model currently subscribed to, kept so the subscription can be removed when it is
    /// replaced.
    /// </summary>
    private Jaltevio.Images.Filtering.Kriging.IModel m_model;

    /// <summary>
    /// Activation adds the shape set as a new multi-image view item and hooks closing and painting.
    /// Deactivation unhooks both and clears the item's window data, keeping the reference until the
    /// next activation replaces it.
    /// </summary>
    public override bool Active
    {
      set
      {
        base.Active = value;
        if (value)
        {
          m_variogramMIVItem = Application.MainForm.MultiImageViewTab.Add(m_variogramSS);
          m_variogramMIVItem.Closing += OnVariogramMIVItemClosing;
          m_variogramMIVItem.ImageViewControl.Paint += OnVariogramPaint;
          // Assigning the current chart to itself reruns the setter, so the new item is
          // invalidated and the selection is sent again.
          CurrentChartView = m_currentChartView;
          Helper.SetHelp(m_variogramMIVItem, "Documentation.Kriging.KES");
        }
        else
        {
          m_variogramMIVItem.Closing -= OnVariogramMIVItemClosing;
          m_variogramMIVItem.ImageViewControl.Paint -= OnVariogramPaint;
          m_variogramMIVItem.ImageViewWindow.Data.Clear();
        }
      }
    }
  }
}
