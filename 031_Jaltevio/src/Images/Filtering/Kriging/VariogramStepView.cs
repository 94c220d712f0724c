/*
 * Lets the user check images of equal size, pick a step count and either one or four pixel
 * directions, then computes empirical variograms for every band pair of the combined multi-band
 * image. Clicking the button only starts a timer. Its tick builds the combined image and variance
 * matrix, runs the variogram measurement per direction, and assigns Variograms, which rebuilds
 * pair names and value ranges. When anisotropy comes from a variogram, the selected pair gives a
 * cut level, and the distances where each direction crosses it are fitted with an ellipse. That
 * ellipse is drawn in a small view and sets Angle and Anisotropy. Public setters pass through
 * PropertyChangeEventsHelper with the weak delegate lists, and m_skipEvent keeps control handlers
 * from re-entering.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Images.Measurements;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;

namespace Jaltevio.Images.Filtering.Kriging
{
  /// <summary>
  /// Selects variograms and steps used in Kriging filter.
  /// </summary>
  public class VariogramStepView : UserControl, IPropertyChangeEvents
  {
    /// <summary>
    /// Occurs before a property value is changed.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging
    {
      // The weak delegate list is created on the first subscription, so the field stays null while
      // nobody listens.
      add
      {
        if (m_propertyChanging == null)
          m_propertyChanging = new WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }

      remove
      {
        // Removing before any handler was added is a no-op.
        if (m_propertyChanging != null)
          m_propertyChanging.Remove(value);
      }
    }

    /// <summary>
    /// Occurs after a property value is changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if (m_propertyChanged == null)
          m_propertyChanged = new WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }

      remove
      {
        if (m_propertyChanged != null)
          m_propertyChanged.Remove(value);
      }
    }

    /// <summary>
    /// Returns the variograms calculated for each variable and step.
    /// </summary>
    public double[][][] Variograms
    {
      get
      {
        return m_variograms;
      }

      set
      {
        // The helper is given the name SetVariograms along with the new value and both delegate
        // lists.
        PropertyChangeEventsHelper.Assign(this, "Variograms", "SetVariograms", value,
          m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Returns the number of variogram samples calculated for each variable and step.
    /// </summary>
    public ulong[][] Counts { get { return m_counts; } }

    /// <summary>
    /// Returns the directions for which variograms are calculated.
    /// </summary>
    public INgbGraph Directions { get { return m_directions; } }

    /// <summary>
    /// Returns the ranges of variogram values for each variable.
    /// </summary>
    public IRangeD[] Ranges { get { return m_ranges; } }

    /// <summary>
    /// Gets or sets the number of steps used to calculate variograms for each of the selected images.
    /// </summary>
    public int StepsCount
    {
      get
      {
        // The getter reads the numeric control, not m_stepsCount, so the control's value is what
        // the computation uses.
        return (int)m_numericUpDownSteps.Value;
      }

      set
      {
        PropertyChangeEventsHelper.Assign(this, "StepsCount", "SetStepsCount", value,
          m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Indicates whether variograms are calculated for multiple directions in the image plane.
    /// </summary>
    public bool IsAnisotropic
    {
      get
      {
        return m_isAnisotropic;
      }

      set
      {
        PropertyChangeEventsHelper.Assign(this, "IsAnisotropic", "SetIsAnisotropic", value,
          m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the angle of the anisotropy principal axes. 
    /// </summary>
    public double Angle
    {
      get
      {
        return m_angle;
      }

      set
      {
        PropertyChangeEventsHelper.Assign(this, "Angle", "SetAngle", value,
          m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the anisotropy ratio, that is, the ratio between the isotropy long axis and short axis.
    /// </summary>
    public double Anisotropy
    {
      get
      {
        return m_anisotropy;
      }

      set
      {
        PropertyChangeEventsHelper.Assign(this, "Anisotropy", "SetAnisotropy", value,
          m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets the number of variables in the multi-band image obtained by combining the selected images.
    /// </summary>
    public int VariableCount { get { return m_totalBandCount; } }

    /// <summary>
    /// Gets or sets the variogram cutoff level which is used to calculate anisotropy parameters from the selected variogram.
    /// </summary>
    public double? CutLevel
    {
      get
      {
        return m_cutLevel;
      }

      set
      {
        // Unlike the properties above, the target named here is the field m_cutLevel itself rather
        // than a Set method.
        PropertyChangeEventsHelper.Assign(this, "CutLevel", "m_cutLevel", value,
          m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the variogram which is used to calculate anisotropy parameters. 
    /// Set -1 for a none.
    /// </summary>
    public int SelectedVariogramIndex
    {
      get
      {
        return m_selectedVariogramIndex;
      }

      set
      {
        PropertyChangeEventsHelper.Assign(this, "SelectedVariogramIndex", "m_selectedVariogramIndex", value,
          m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Returns the variance matrix which is used by the Kriging filter.
    /// </summary>
    public IMatrixD VarianceMatrix()
    {
      // Filled by MultiBandImage during a computation; null until the first one runs.
      return m_varianceMatrix;
    }

    /// <summary>
    /// Returns the collection of selected images to be analyzed. 
    /// </summary>
    public global::System.Collections.Generic.ICollection<object> CheckedImages { get { return m_comboBoxImages.CheckedItems; } }

    /// <summary>
    /// Returns the variogram name at the specified index.
    /// </summary>
    public string VariogramName(int index)
    {
      // Names are built by SetVariograms in the same order that VariablePair enumerates pairs.
      return m_variogramNames[index];
    }

    /// <summary>
    /// Returns the image bands as a pair of variable indices at the specified index.
    /// </summary>
    public Pair<int, int> VariablePair(int variogramIndex)
    {
      // Pairs are walked over the lower triangle row by row: (0,0), (1,0), (1,1), (2,0), (2,1),
      // (2,2). With three bands there are six variograms, and index 4 gives (2,1).
      int index = 0;

      for (int i = 0; i < m_totalBandCount; i++)
        for (int j = 0; j <= i; j++, index++)
        {
          if (index == variogramIndex) 
            return new Pair<int, int>(i, j);
        }

      // Reached when the index is negative or not below n(n+1)/2 for n bands.
      throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Kriging.Invalid variogram index '{0}'"), variogramIndex));
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public VariogramStepView()
    {
      InitializeComponent();

      // Every application image is offered, and the user checks which ones to combine.
      m_comboBoxImages.Items = Library.ScriptableApplication.Images;
      m_comboBoxImages.ItemCheck += OnComboBoxImagesItemCheck;
      // With nothing checked at start the button stays disabled until OnComboBoxImagesItemCheck
      // re-evaluates it.
      if (m_comboBoxImages.CheckedItems.Count == 0) m_buttonVariogram.Enabled = false;

      // Initialize the graphic properties for each direction.
      Drawing.PointProperties pp = new Drawing.PointProperties();
      pp.Symbol = Drawing.PointSymbolEnum.psDiamond;
      
      // One property set per direction, indexed like the step table in OnTimerTick. Each set pairs
      // its own color with the shared diamond point style.
      for (int i = 0; i < 4; i++)
      {
        Drawing.StandardProperties sp = new Drawing.StandardProperties();
        sp.LineColor = sp.FillColor = m_colors[i];
        sp.LineWidth = new SizeF(3, 3);
        m_graphicProperties[i] = new Drawing.GraphicPropertiesCollection();
        m_graphicProperties[i].Add(sp);
        m_graphicProperties[i].Add(pp);
      }
      
      // The ellipse view displays m_ellipseShapeSet, which ExtractEllipsePoints clears and
      // refills.
      m_ellipseIV.Data.Add(m_ellipseShapeSet);
      m_ellipseIV.BackColor = BackColor;
      m_ellipseIV.HScrollBarVisible = m_ellipseIV.VScrollBarVisible = ScrollBarVisibleEnum.sbvNever;
          
      // Only the first dialog found is kept; the click handler sets its title.
      var dialogs = Library.Application.Get<ProgressDialog>(true);
      m_progressDialog = dialogs != null && dialogs.Length > 0 ? dialogs[0] : null;

      // The tick handler disables the timer first, so each click runs the computation once.
      m_timer.Interval = 10;
      m_timer.Tick += OnTimerTick;
    }

    /// <summary>
    /// Raises the Layout event and refreshes the anisotropy display.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      // The layout is redone on every Layout event. The handler returns early when anisotropy is
      // not taken from a variogram.
      OnComboBoxVariogramSelectedIndexChanged(null, null);
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
      using (ProgressContext pc = new ProgressContext())
      {
        try
        {
          m_timer.Enabled = false;

          // Unit offsets for horizontal, vertical and the two diagonals. The isotropic case uses
          // only the first, (1,0).
          int[,] steps = new int[,] { { 1, 0 }, { 0, -1 }, { 1, -1 }, { -1, -1 } };
          // Reading this property also refreshes m_totalBandCount, m_variableNames and
          // m_varianceMatrix as a side effect.
          IImage image = MultiBandImage;
          int numDirections = m_checkBoxAnisotropic.Checked ? 4 : 1;
          double[][][] results = new double[numDirections][][];
          m_counts = new ulong[numDirections][];
          if (image == null) return;

          CoordinatesCollection dirCoords = new CoordinatesCollection();
          for (int i = 0; i < numDirections; i++)
          {
            // Each direction gets an equal 1/numDirections share of the progress.
            IProgressContext m_pc = ProgressContext.CreateChild(new Rational(1, numDirections));

            dirCoords.Add(new Coordinates(steps[i, 0], steps[i, 1], AxisEnum.X | AxisEnum.Y));

            CoordinatesCollection cc = new CoordinatesCollection();
            // Lags are whole multiples of the direction offset. With 3 steps and offset (1,-1),
            // they are (1,-1), (2,-2) and (3,-3).
            for (int j = 0; j < m_numericUpDownSteps.Value; j++)
            {
              cc.Add(new Coordinates((j + 1) * steps[i, 0], (j + 1) * steps[i, 1], AxisEnum.X | AxisEnum.Y));
            }

            // results[i] holds one row per band pair and one value per lag. That is the
            // [direction][pair][step] layout that SetVariograms and AutoCutLevel index.
            Measurements.Functions.Variogram(image, cc, out results[i], out m_counts[i]);
          }

          m_directions = new NgbGraph(dirCoords);
          // Assigned last, so SetVariograms sees results, names and variance matrix from the same
          // run.
          Variograms = results;
        }
        catch (global::System.Exception ex)
        {
          // On cancellation the error is swallowed and Variograms keeps its earlier value,
          // although m_counts has already been replaced.
          if (Library.ExceptionHandler.GetException(ex) is CancelException)
          {
            // ignore
          }
          else
            Library.ExceptionHandler.HandleException(ex);
        }
      }
    }

    private void OnComboBoxImagesItemCheck(object sender, ItemCheckEventArgs e)
    {
      // Requires at least one checked image and equal width and height across all of them.
      m_buttonVariogram.Enabled = m_comboBoxImages.CheckedItems.Count > 0 && CheckImagesSize();
      // Existing variograms no longer match the image set, so they are cleared along with the
      // names and ranges derived from them.
      Variograms = null;
    }

    private void OnNumericUpDownStepsValueChanged(object sender, EventArgs e)
    {
      // The guard and the using block keep the SetStepsCount write-back to the control from
      // re-running this handler.
      if (m_skipEvent)
        return;

      using (new PropertyRestore(this, "m_skipEvent", true))
      {
        StepsCount = (int)m_numericUpDownSteps.Value;
      }
    }

    private void OnCheckBoxAnisotropicCheckedChanged(object sender, EventArgs e)
    {
      if (m_skipEvent)
        return;

      using (new PropertyRestore(this, "m_skipEvent", true))
      {
        IsAnisotropic = m_checkBoxAnisotropic.Checked;
      }
    }

    private void OnTrackBarAngleScroll(object sender, EventArgs e)
    {
      if (m_skipEvent)
        return;

      using (new PropertyRestore(this, "m_skipEvent", true))
      {
        // Degrees to radians: a slider value of 45 becomes about 0.785.
        Angle = m_trackBarAngle.Value * global::System.Math.PI / 180;
      }
    }

    private void OnTrackBarAnisotropyScroll(object sender, EventArgs e)
    {
      if (m_skipEvent)
        return;

      using (new PropertyRestore(this, "m_skipEvent", true))
      {
        Anisotropy = m_trackBarAnisotropy.Value;
      }
    }

    private void OnCheckBoxAnisotropyFromVariogramCheckedChanged(object sender, EventArgs e)
    {
      // In automatic mode the variogram chooser is enabled and the manual angle and anisotropy
      // panel is disabled, and the reverse in manual mode.
      m_comboBoxVariograms.Enabled = m_checkBoxAnisotropyFromVariogram.Checked;
      m_labelVariogram.Enabled = m_checkBoxAnisotropyFromVariogram.Checked;
      m_panelParameters.Enabled = !m_checkBoxAnisotropyFromVariogram.Checked;

      // The recompute is gated on the box's Enabled state, and the handler itself returns when the
      // box is unchecked.
      if (m_checkBoxAnisotropyFromVariogram.Enabled && 
          Variograms != null)
      {
        OnComboBoxVariogramSelectedIndexChanged(null, null);
      }

      // The ellipse is visible only with both anisotropic and from-variogram checked.
      m_ellipseIV.Visible = m_checkBoxAnisotropyFromVariogram.Checked && m_checkBoxAnisotropic.Checked;
    }

    private void OnComboBoxVariogramSelectedIndexChanged(object sender, EventArgs e)
    {
      // In manual mode Angle and Anisotropy keep the slider values.
      if (!m_checkBoxAnisotropyFromVariogram.Checked)
        return;

      int variogramIndex = m_comboBoxVariograms.SelectedIndex;

      // -1 means no selection. SelectedIndex is still stored below as -1.
      if (variogramIndex != -1)
      {
        CutLevel = AutoCutLevel(m_variograms, variogramIndex);

        // A null cut level means the direction ranges do not overlap. The ellipse and sliders then
        // keep their previous state.
        if (CutLevel != null)
        {
          // Calculate the ellipse points for display.
          ExtractEllipsePoints(m_variograms, variogramIndex, CutLevel.Value, m_ellipseShapeSet);
          // ExtractEllipsePoints has just updated Angle and Anisotropy, so the sliders show the
          // fitted values. The angle is converted back to degrees.
          m_trackBarAngle.Value = 180 * Angle / global::System.Math.PI;
          m_trackBarAnisotropy.Value = Anisotropy;
        }
      }

      SelectedVariogramIndex = variogramIndex;
    }

    private void OnVariogramButtonClick(object sender, EventArgs e)
    {
      // The work runs on the next timer tick rather than inside the click handler.
      m_timer.Enabled = true;

      if (m_progressDialog != null)
      {
        m_progressDialog.Title = Library.LocalizedString("VariogramStepView.ds.Computing Variograms...");
      }

      using (ProgressContext pc = new ProgressContext())
      {
      }
    }

    private void SetVariograms(double[][][] value)
    {
      // Null clears the names and leaves the combo box empty.
      m_variograms = value;
      m_variogramNames = new StringCollection();

      if (m_variograms != null)
      {
        // The second index counts band pairs. A pair (1,0) is named from two variables separated
        // by " / ", and a diagonal pair uses a single variable name.
        for (int i = 0; i < m_variograms[0].Length; i++)
        {
          Pair<int, int> pair = VariablePair(i);

          m_variogramNames.Add(pair.First != pair.Second ? String.Format("{0} / {1}", m_variableNames[pair.First], m_variableNames[pair.Second]) : m_variableNames[pair.First]);
        }

        // Calculate the range for each variable.
        m_ranges = new IRangeD[m_variograms[0].Length];
        // Each pair's range spans all directions and steps, then is widened to include that pair's
        // variance matrix entry. Values 0.2 to 0.9 with a variance of 1.1 give [0.2, 1.1].
        for (int i = 0; i < m_variograms[0].Length; i++)
        {
          double min = double.MaxValue;
          double max = double.MinValue;

          for (int j = 0; j < m_variograms.Length; j++)
          {
            for (int k = m_variograms[j][i].Length - 1; k >= 0; k--)
            {
              double val = m_variograms[j][i][k];
              
              min = global::System.Math.Min(min, val);
              max = global::System.Math.Max(max, val);
            }
          }

          Pair<int, int> pair = VariablePair(i);
          double var = m_varianceMatrix[pair.First, pair.Second];
          min = global::System.Math.Min(min, var);
          max = global::System.Math.Max(max, var);

          m_ranges[i] = new RangeD(min, max);
        }
      }

      // The drawn ellipse belongs to the previous data, so it is removed.
      m_ellipseShapeSet.Clear();

      // Pair names are offered only for anisotropic results, the only case where an ellipse can be
      // fitted.
      m_comboBoxVariograms.Enumerable = (m_variograms != null && m_checkBoxAnisotropic.Checked) ? m_variogramNames : null;
    }

    private void SetStepsCount(int value)
    {
      m_stepsCount = value;
      // This write raises ValueChanged, which m_skipEvent suppresses when the change began in that
      // handler.
      m_numericUpDownSteps.Value = m_stepsCount;
    }

    private void SetIsAnisotropic(bool value)
    {
      m_isAnisotropic = value;
      m_panelAnisotropic.Visible = value;
      // This uses the Enabled state of the from-variogram box, while the checkbox handler uses its
      // Checked state.
      m_ellipseIV.Visible = value && m_checkBoxAnisotropyFromVariogram.Enabled;
      // The direction count changes with this flag, so old results are dropped.
      Variograms = null;
    }

    private void SetAngle(double value)
    {
      m_angle = value;
    }

    private void SetAnisotropy(double value)
    {
      m_anisotropy = value;
    }

    private IImage SelectedImage(int index)
    {
      // The checked-items collection is cast to a list so it can be read by position.
      return (IImage)((global::System.Collections.Generic.IList<object>)CheckedImages)[index];
    }

    private bool CheckImagesSize()
    {
      // Any previous size error is cleared first, so the icon shows only while a mismatch exists.
      m_errorProvider.SetError(m_comboBoxImages, "");

      // Only X and Y are compared against the first image, so images with different band counts
      // are accepted.
      Coordinates size = new Coordinates((long)SelectedImage(0).Size.X, (long)SelectedImage(0).Size.Y, AxisEnum.X | AxisEnum.Y);

      // Check the selected images have the same size.
      for (int i = 1; i < CheckedImages.Count; i++)
      {
        if (SelectedImage(i).Size.X != size.X ||
          SelectedImage(i).Size.Y != size.Y)
        {
          m_errorProvider.SetError(m_comboBoxImages, Library.LocalizedString("VariogramStepView.Selected images should have the same size"));
          return false;
        }
      }

      return true;
    }

    private IImage MultiBandImage
    {
      get
      {
        // The count is rebuilt on each access, summing the bands of all checked images.
        m_totalBandCount = 0;

        for (int i = 0; i < CheckedImages.Count; i++)
        {
          m_totalBandCount += Jaltevio.Geometry.Helper.BandCount(SelectedImage(i).Size);
        }

        // The first image's size is cloned and given a B axis holding the total. A grayscale image
        // plus an RGB image gives 4 bands.
        ICoordinates coords = (ICoordinates)((global::System.ICloneable)SelectedImage(0).Size).Clone();
        coords.Axes |= AxisEnum.B;
        coords.B = m_totalBandCount;

        IImage result = new Image(coords);
        // The result takes the numeric type of the first image only.
        result.Format.NumericType = SelectedImage(0).Format.NumericType;

        m_variableNames.Clear();

        // k is the next free band in the result and advances once per copied band.
        for (int i = 0, k = 0; i < CheckedImages.Count; i++)
        {
          int bandCount = Jaltevio.Geometry.Helper.BandCount(SelectedImage(i).Size);

          if (bandCount == 1)
          {
            // Grayscale image.
            Utility.Functions.CopyBand(SelectedImage(i), result, k++);
            m_variableNames.Add(ExtendedPropertiesHelper.Name[SelectedImage(i)].LocalizedString);
          }
          else
          {
            // Multi-band image.
            for (int j = 0; j < bandCount; j++)
            {
              IImage image = new Image();
              Utility.Functions.ExtractBand(SelectedImage(i), image, j);
              Utility.Functions.CopyBand(image, result, k++);

              // Band labels come from the color space when the format has one, and otherwise are
              // numbered "Band j".
              var colorSpace = SelectedImage(i).Format is Color.IColorFormat ? (SelectedImage(i).Format as Color.IColorFormat).ColorSpace : null;

              var bandName = colorSpace != null ? colorSpace.BandNames[j].LocalizedString : String.Format(Library.LocalizedString("VariogramStepView.Band {0}"), j);

              m_variableNames.Add(String.Format("{0} ({1})", ExtendedPropertiesHelper.Name[SelectedImage(i)].LocalizedString, bandName));
            }
          }
        }

        // The variance matrix is computed over all bands of the combined image. SetVariograms
        // later reads it by band pair.
        Measurements.Functions.Variance(result, ref m_varianceMatrix);

        return result;
      }
    }

    private double? AutoCutLevel(double[][][] variograms, int variogramIndex)
    {
      // The step count is taken from the first direction's first pair, so every row is assumed to
      // have that length.
      int numDirections = variograms.Length;
      int stepsCount = variograms[0][0].Length;

      double[] localMaximum = new double[numDirections];
      double[] localMinimum = new double[numDirections];

      for (int i = 0; i < numDirections; i++)
      {
        localMaximum[i] = double.NegativeInfinity;
        localMinimum[i] = double.PositiveInfinity;
      }

      // Find the local maxima and minima for each direction.
      for (int i = 0; i < stepsCount; i++)
      {
        for (int j = 0; j < numDirections; j++)
        {
          double val = variograms[j][variogramIndex][i];

          // Values equal to UV_DFFFF are left out of the extremes.
          if (val == UV_DFFFF)
            continue;

          localMaximum[j] = global::System.Math.Max(localMaximum[j], val);
          localMinimum[j] = global::System.Math.Min(localMinimum[j], val);
        }
      }

      // The shared band is the intersection of the per-direction ranges: the largest minimum and
      // the smallest maximum. Ranges 0.1–0.8 and 0.3–1.0 give 0.3 to 0.8, so the cut level is
      // 0.55.
      double max = localMaximum[0];
      double min = localMinimum[0];

      for (long i = 1; i < numDirections; i++)
      {
        max = global::System.Math.Min(max, localMaximum[i]);
        min = global::System.Math.Max(min, localMinimum[i]);
      }

      // This also yields null when a direction had every value skipped, since its minimum stays +∞
      // and its maximum −∞.
      if (min >= max)
        return null;

      return (min + max) / 2.0;
    }

    private void ExtractEllipsePoints(double[][][] variograms, int variogramIndex, double cutLevel, IShapeSet ellipseShapeSet)
    {
      // The parameter is cleared here, but the drawing below adds to the m_ellipseShapeSet field.
      ellipseShapeSet.Clear();

      int numDirections = variograms.Length;
      int stepsCount = variograms[0][0].Length;

      double[] radius = new double[numDirections];
      double maxRadius = 0;
      int[,] steps = new int[,] { { 1, 0 }, { 0, -1 }, { 1, -1 }, { -1, -1 } };

      for (int i = 0; i < numDirections; i++)
      {
        // The length of the unit offset: 1 for axis directions and √2 ≈ 1.414 for diagonals. It
        // turns step counts into pixel distances.
        double factor = global::System.Math.Sqrt(steps[i, 0] * steps[i, 0] + steps[i, 1] * steps[i, 1]);

        // Steps are scanned for the first value at or above the cut level. Directions that never
        // reach it keep radius 0.
        for (int j = 0; j < stepsCount; j++)
        {
          double val = variograms[i][variogramIndex][j];
          if (val == UV_DFFFF)
            continue;

          if (val < cutLevel)
            continue;

          radius[i] = factor * (j + 1);
          // Linear interpolation between the previous and current step. With factor 1, a prior
          // value of 0.4 at k=1, 0.7 at j=2 and a cut of 0.55, the slope is 0.3 and the radius is
          // 1·(2 + 0.15/0.3) = 2.5.
          if (j > 0 && val > cutLevel)
          {
            // Interpolate the direction distance where the variogram value
            // would be exactly the cut level.
            int k = j - 1;
            double prevval = variograms[i][variogramIndex][k];
            if (prevval != UV_DFFFF)
            {
              double slope = (val - prevval) / (j - k);
              radius[i] = factor * (k + 1 + ((cutLevel - prevval) / slope));
            }
          }

          maxRadius = global::System.Math.Max(maxRadius, radius[i]);
          // Only the first crossing counts for each direction.
          break;
        }
      }

      // Extract the coordinates to which the ellipse will be fitted to.
      Drawing.PointFCollection points = new Drawing.PointFCollection();
      global::System.Collections.Generic.List<Jaltevio.Geometry.TwoD.PointF> markers = new global::System.Collections.Generic.List<Jaltevio.Geometry.TwoD.PointF>();

      for (int i = 0; i < numDirections; i++)
      {
        // Directions that never crossed contribute no points and no markers.
        if (radius[i] == 0) continue;

        double angle = global::System.Math.Atan2(steps[i, 1], steps[i, 0]);
        double cos = global::System.Math.Cos(angle);
        double sin = global::System.Math.Sin(angle);
        // Radii are normalized, so the longest direction lies at distance 1.
        double factor = radius[i] / maxRadius;
        double extraX = factor * cos;
        double extraY = factor * sin;

        // Each point is mirrored through the origin because a variogram is symmetric in h and −h.
        // This doubles the points available to the fit.
        points.Add(new global::System.Drawing.PointF((float)extraX, (float)extraY));
        points.Add(new global::System.Drawing.PointF(-(float)extraX, -(float)extraY));

        Jaltevio.Geometry.TwoD.PointF marker1 = new Jaltevio.Geometry.TwoD.PointF((float)extraX, (float)extraY, AxisEnum.X | AxisEnum.Y);
        ((Drawing.IDrawable)marker1).GraphicPropertiesCollection = m_graphicProperties[i];

        Jaltevio.Geometry.TwoD.PointF marker2 = new Jaltevio.Geometry.TwoD.PointF(-(float)extraX, -(float)extraY, AxisEnum.X | AxisEnum.Y);
        ((Drawing.IDrawable)marker2).GraphicPropertiesCollection = m_graphicProperties[i];

        markers.Add(marker1);
        markers.Add(marker2);
      }

      // Fit the ellipse.
      double[] fit = Jaltevio.Math.Helper.FitEllipse(points);
      double x0 = fit[0];
      double y0 = fit[1];
      double x = fit[2];
      // The rotation is taken from the first three fit coefficients; Angle below uses the same
      // expression.
      double theta = global::System.Math.Atan2(-y0, x - x0) / 2;

      // Determine the new angle and anisotropy.
      double majorAxis = Jaltevio.Math.Helper.SemiMajorAxis(fit);
      double minorAxis = Jaltevio.Math.Helper.SemiMinorAxis(fit);
      // The scale makes the semi-major axis half the smaller view side, so the ellipse fits the
      // view.
      double factor1 = global::System.Math.Min(m_ellipseIV.Width, m_ellipseIV.Height) / (2 * majorAxis);
      double originX = m_ellipseIV.Width / 2;
      double originY = m_ellipseIV.Height / 2;

      // Draw the ellipse and markers.
      m_ellipseShapeSet.Add(DrawEllipse(theta, factor1 * majorAxis, factor1 * minorAxis, originX, originY, global::System.Math.PI / 180));

      foreach (Jaltevio.Geometry.TwoD.PointF pf in markers)
      {
        // Markers are moved from unit coordinates into view pixels with the same scale and origin
        // as the ellipse.
        pf.X = (float)(pf.X * factor1 + originX);
        pf.Y = (float)(pf.Y * factor1 + originY);
        m_ellipseShapeSet.Add(pf);
      }

      // Update values.
      Angle = global::System.Math.Atan2(-y0, x - x0) / 2;
      // Minor over major always lies in (0, 1]. Semi-axes of 2 and 1 give 0.5.
      Anisotropy = minorAxis / majorAxis;
    }

    private static PolygonF DrawEllipse(double angle, double semiMajorAxis, double semiMinorAxis, double originX, double originY,
      double samplingAngle)
    {
      Drawing.PointFCollection points = new Drawing.PointFCollection();
      // The ellipse is scaled first and then rotated (T = R·S). Each homogeneous unit-circle point
      // (cos t, sin t, 1) maps to the rotated ellipse, then shifts to the origin.
      IMatrixD S = Jaltevio.Geometry.Helper.ScaleMatrix(new CoordinatesD(semiMajorAxis, semiMinorAxis));
      IMatrixD R = new Rotation(angle).HomogeneousMatrix();
      IMatrixD T = MatrixD.Multiply(R, S);

      // t covers [−π, π), so the polygon is closed by its consumer rather than by a repeated first
      // point.
      for (double t = -global::System.Math.PI; t < global::System.Math.PI; t += samplingAngle)
      {
        var res = MatrixD.Multiply(T, new double[] { global::System.Math.Cos(t), global::System.Math.Sin(t), 1.0 });
        points.Add(new global::System.Drawing.PointF((float)(res[0] + originX), (float)(res[1] + originY)));
      }

      return new PolygonF(points, AxisEnum.X | AxisEnum.Y);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new global::System.ComponentModel.Container();
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(VariogramStepView));
      this.m_labelImages = new global::System.Windows.Forms.Label();
      this.m_labelSteps = new global::System.Windows.Forms.Label();
      this.m_numericUpDownSteps = new global::System.Windows.Forms.NumericUpDownEx();
      this.m_checkBoxAnisotropic = new global::System.Windows.Forms.CheckBox();
      this.m_buttonVariogram = new global::System.Windows.Forms.Button();
      this.m_panelAnisotropic = new global::System.Windows.Forms.Panel();
      this.m_panelParameters = new global::System.Windows.Forms.Panel();
      this.m_labelAnisotropy = new global::System.Windows.Forms.Label();
      this.m_labelAngle = new global::System.Windows.Forms.Label();
      this.m_trackBarAngle = new Jaltevio.System.FloatTrackbarWithNumericUpDown();
      this.m_trackBarAnisotropy = new Jaltevio.System.FloatTrackbarWithNumericUpDown();
      this.m_comboBoxVariograms = new Jaltevio.System.EnumerableComboBox();
      this.m_labelVariogram = new global::System.Windows.Forms.Label();
      this.m_checkBoxAnisotropyFromVariogram = new global::System.Windows.Forms.CheckBox();
      this.m_comboBoxImages = new Jaltevio.Windows.SmartComboBox();
      this.m_ellipseIV = new Jaltevio.Images.ImageView();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSteps)).BeginInit();
      this.m_panelAnisotropic.SuspendLayout();
      this.m_panelParameters.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_labelImages
      // 
      resources.ApplyResources(this.m_labelImages, "m_labelImages");
      this.m_labelImages.Name = "m_labelImages";
      // 
      // m_labelSteps
      // 
      resources.ApplyResources(this.m_labelSteps, "m_labelSteps");
      this.m_labelSteps.Name = "m_labelSteps";
      // 
      // m_numericUpDownSteps
      // 
      resources.ApplyResources(this.m_numericUpDownSteps, "m_numericUpDownSteps");
      this.m_numericUpDownSteps.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.m_numericUpDownSteps.Name = "m_numericUpDownSteps";
      this.m_numericUpDownSteps.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
      this.m_numericUpDownSteps.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownStepsValueChanged);
      // 
      // m_checkBoxAnisotropic
      // 
      resources.ApplyResources(this.m_checkBoxAnisotropic, "m_checkBoxAnisotropic");
      this.m_checkBoxAnisotropic.Name = "m_checkBoxAnisotropic";
      this.m_checkBoxAnisotropic.UseVisualStyleBackColor = true;
      this.m_checkBoxAnisotropic.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxAnisotropicCheckedChanged);
      // 
      // m_buttonVariogram
      // 
      resources.ApplyResources(this.m_buttonVariogram, "m_buttonVariogram");
      this.m_buttonVariogram.Name = "m_buttonVariogram";
      this.m_buttonVariogram.UseVisualStyleBackColor = true;
      this.m_buttonVariogram.Click += new global::System.EventHandler(this.OnVariogramButtonClick);
      // 
      // m_panelAnisotropic
      // 
      resources.ApplyResources(this.m_panelAnisotropic, "m_panelAnisotropic");
      this.m_panelAnisotropic.Controls.Add(this.m_panelParameters);
      this.m_panelAnisotropic.Controls.Add(this.m_comboBoxVariograms);
      this.m_panelAnisotropic.Controls.Add(this.m_labelVariogram);
      this.m_panelAnisotropic.Controls.Add(this.m_checkBoxAnisotropyFromVariogram);
      this.m_panelAnisotropic.Name = "m_panelAnisotropic";
      // 
      // m_panelParameters
      // 
      resources.ApplyResources(this.m_panelParameters, "m_panelParameters");
      this.m_panelParameters.Controls.Add(this.m_labelAnisotropy);
      this.m_panelParameters.Controls.Add(this.m_labelAngle);
      this.m_panelParameters.Controls.Add(this.m_trackBarAngle);
      this.m_panelParameters.Controls.Add(this.m_trackBarAnisotropy);
      this.m_panelParameters.Name = "m_panelParameters";
      // 
      // m_labelAnisotropy
      // 
      resources.ApplyResources(this.m_labelAnisotropy, "m_labelAnisotropy");
      this.m_labelAnisotropy.Name = "m_labelAnisotropy";
      // 
      // m_labelAngle
      // 
      resources.ApplyResources(this.m_labelAngle, "m_labelAngle");
      this.m_labelAngle.Name = "m_labelAngle";
      // 
      // m_trackBarAngle
      // 
      resources.ApplyResources(this.m_trackBarAngle, "m_trackBarAngle");
      this.m_trackBarAngle.CursorBackColor = global::System.Drawing.Color.ForestGreen;
      this.m_trackBarAngle.CursorForeColor = global::System.Drawing.Color.GreenYellow;
      this.m_trackBarAngle.DecimalPlaces = 0;
      this.m_trackBarAngle.Distance = 3;
      this.m_trackBarAngle.IntegralIncrement = 1;
      this.m_trackBarAngle.IsInteger = false;
      this.m_trackBarAngle.LargeChange = 0.1D;
      this.m_trackBarAngle.LargeTickColor = global::System.Drawing.Color.Gray;
      this.m_trackBarAngle.LargeTickFrequency = 10D;
      this.m_trackBarAngle.MaxDecimalPlaces = 2;
      this.m_trackBarAngle.Maximum = 90D;
      this.m_trackBarAngle.MinDecimalPlaces = 0;
      this.m_trackBarAngle.Minimum = -90D;
      this.m_trackBarAngle.Name = "m_trackBarAngle";
      this.m_trackBarAngle.NumericUpDownWidth = 54;
      this.m_trackBarAngle.SmallTickColor = global::System.Drawing.Color.DarkGray;
      this.m_trackBarAngle.SmallTickFrequency = 5D;
      this.m_trackBarAngle.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
      this.m_trackBarAngle.TrackBarPosition = Jaltevio.System.TrackbarPositionEnum.tpLeft;
      this.m_trackBarAngle.Value = 0D;
      this.m_trackBarAngle.Scroll += new global::System.EventHandler(this.OnTrackBarAngleScroll);
      // 
      // m_trackBarAnisotropy
      // 
      resources.ApplyResources(this.m_trackBarAnisotropy, "m_trackBarAnisotropy");
      this.m_trackBarAnisotropy.CursorBackColor = global::System.Drawing.Color.ForestGreen;
      this.m_trackBarAnisotropy.CursorForeColor = global::System.Drawing.Color.GreenYellow;
      this.m_trackBarAnisotropy.DecimalPlaces = 0;
      this.m_trackBarAnisotropy.Distance = 3;
      this.m_trackBarAnisotropy.IntegralIncrement = 1;
      this.m_trackBarAnisotropy.IsInteger = false;
      this.m_trackBarAnisotropy.LargeChange = 1D;
      this.m_trackBarAnisotropy.LargeTickColor = global::System.Drawing.Color.Gray;
      this.m_trackBarAnisotropy.LargeTickFrequency = 1D;
      this.m_trackBarAnisotropy.MaxDecimalPlaces = 3;
      this.m_trackBarAnisotropy.Maximum = 1D;
      this.m_trackBarAnisotropy.MinDecimalPlaces = 0;
      this.m_trackBarAnisotropy.Minimum = 0D;
      this.m_trackBarAnisotropy.Name = "m_trackBarAnisotropy";
      this.m_trackBarAnisotropy.NumericUpDownWidth = 54;
      this.m_trackBarAnisotropy.SmallTickColor = global::System.Drawing.Color.DarkGray;
      this.m_trackBarAnisotropy.SmallTickFrequency = 0.2D;
      this.m_trackBarAnisotropy.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
      this.m_trackBarAnisotropy.TrackBarPosition = Jaltevio.System.TrackbarPositionEnum.tpLeft;
      this.m_trackBarAnisotropy.Value = 0D;
      this.m_trackBarAnisotropy.Scroll += new global::System.EventHandler(this.OnTrackBarAnisotropyScroll);
      // 
      // m_comboBoxVariograms
      // 
      resources.ApplyResources(this.m_comboBoxVariograms, "m_comboBoxVariograms");
      this.m_comboBoxVariograms.AutoPopulate = false;
      this.m_comboBoxVariograms.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_comboBoxVariograms.Enumerable = null;
      this.m_comboBoxVariograms.FormattingEnabled = true;
      this.m_comboBoxVariograms.Name = "m_comboBoxVariograms";
      this.m_comboBoxVariograms.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxVariogramSelectedIndexChanged);
      // 
      // m_labelVariogram
      // 
      resources.ApplyResources(this.m_labelVariogram, "m_labelVariogram");
      this.m_labelVariogram.Name = "m_labelVariogram";
      // 
      // m_checkBoxAnisotropyFromVariogram
      // 
      resources.ApplyResources(this.m_checkBoxAnisotropyFromVariogram, "m_checkBoxAnisotropyFromVariogram");
      this.m_checkBoxAnisotropyFromVariogram.Checked = true;
      this.m_checkBoxAnisotropyFromVariogram.CheckState = global::System.Windows.Forms.CheckState.Checked;
      this.m_checkBoxAnisotropyFromVariogram.Name = "m_checkBoxAnisotropyFromVariogram";
      this.m_checkBoxAnisotropyFromVariogram.UseVisualStyleBackColor = true;
      this.m_checkBoxAnisotropyFromVariogram.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxAnisotropyFromVariogramCheckedChanged);
      // 
      // m_comboBoxImages
      // 
      resources.ApplyResources(this.m_comboBoxImages, "m_comboBoxImages");
      this.m_comboBoxImages.CaseSensitive = false;
      this.m_comboBoxImages.CheckOnClick = true;
      this.m_comboBoxImages.DisplayMember = global::Jaltevio.Properties.Resources.ViewersView_ViewerTypeName_ImageSourceViewer;
      this.m_comboBoxImages.DropDownMaximumHeight = 0;
      this.m_comboBoxImages.DropDownMaximumWidth = 0;
      this.m_comboBoxImages.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDown;
      this.m_comboBoxImages.EmptySelectionText = global::Jaltevio.Properties.Resources.ViewersView_ViewerTypeName_ImageSourceViewer;
      this.m_comboBoxImages.FilterMode = Jaltevio.Windows.SmartComboBox.FilterModeEnum.fmContains;
      this.m_comboBoxImages.HasCheckBoxes = true;
      this.m_comboBoxImages.HorizontalScrollbar = false;
      this.m_comboBoxImages.Name = "m_comboBoxImages";
      this.m_comboBoxImages.Sorted = false;
      this.m_comboBoxImages.UseWeakReferences = false;
      // 
      // m_ellipseIV
      // 
      resources.ApplyResources(this.m_ellipseIV, "m_ellipseIV");
      this.m_ellipseIV.BackColor = global::System.Drawing.Color.Black;
      this.m_ellipseIV.HScrollBarVisible = default(Jaltevio.Windows.ScrollBarVisibleEnum);
      this.m_ellipseIV.ImageToScreenMap = null;
      this.m_ellipseIV.Name = "m_ellipseIV";
      this.m_ellipseIV.Palette = null;
      this.m_ellipseIV.RangeEstimator = null;
      this.m_ellipseIV.UseImageBoundsOnly = false;
      this.m_ellipseIV.VScrollBarVisible = default(Jaltevio.Windows.ScrollBarVisibleEnum);
      this.m_ellipseIV.ZoomRectangleAlignment = Jaltevio.Drawing.AlignmentEnum.aCenterX | Jaltevio.Drawing.AlignmentEnum.aCenterY;
      // 
      // ($this)
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_ellipseIV);
      this.Controls.Add(this.m_panelAnisotropic);
      this.Controls.Add(this.m_buttonVariogram);
      this.Controls.Add(this.m_checkBoxAnisotropic);
      this.Controls.Add(this.m_numericUpDownSteps);
      this.Controls.Add(this.m_labelSteps);
      this.Controls.Add(this.m_comboBoxImages);
      this.Controls.Add(this.m_labelImages);
      this.Name = "VariogramStepView";
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSteps)).EndInit();
      this.m_panelAnisotropic.ResumeLayout(false);
      this.m_panelAnisotropic.PerformLayout();
      this.m_panelParameters.ResumeLayout(false);
      this.m_panelParameters.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Both delegate lists are created lazily by the event accessors.
    /// </summary>
    private WeakMulticastDelegate m_propertyChanging = null;
    private WeakMulticastDelegate m_propertyChanged = null;
    private Jaltevio.Math.IMatrixD m_varianceMatrix = null;
    /// <summary>
    /// Indexed [direction][band pair][step]; null means no current results.
    /// </summary>
    private double[][][] m_variograms = null;
    private IRangeD[] m_ranges = null;
    /// <summary>
    /// Per-direction sample counts from the variogram measurement, replaced at the start of each
    /// computation.
    /// </summary>
    private ulong[][] m_counts = null;
    private INgbGraph m_directions = null;
    private Image m_multiBandInputImage = new Image();
    private global::System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Matches the numeric control's designer default of 30.
    /// </summary>
    private int m_stepsCount = 30;
    private bool m_isAnisotropic = false;
    private double m_angle = 0;
    /// <summary>
    /// Stays at 1 until the user or an ellipse fit sets another value.
    /// </summary>
    private double m_anisotropy = 1;
    private int m_totalBandCount = 0;
    private double? m_cutLevel = null;
    private StringCollection m_variableNames = new StringCollection();
    private StringCollection m_variogramNames = new StringCollection();
    private ErrorProvider m_errorProvider = new ErrorProvider();
    private ShapeSet m_ellipseShapeSet = new ShapeSet();
    private ProgressDialog m_progressDialog = null;
    /// <summary>
    /// -1 means no variogram selected.
    /// </summary>
    private int m_selectedVariogramIndex = -1;
    /// <summary>
    /// Set around property assignments in the control handlers to block re-entry.
    /// </summary>
    private bool m_skipEvent = false;
    /// <summary>
    /// Variogram values equal to this constant are skipped by AutoCutLevel and
    /// ExtractEllipsePoints.
    /// </summary>
    const double UV_DFFFF = 1.2345e+308;
    private global::System.Windows.Forms.Label m_labelImages;
    private Windows.SmartComboBox m_comboBoxImages;
    private global::System.Windows.Forms.Label m_labelSteps;
    private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownSteps;
    private global::System.Windows.Forms.CheckBox m_checkBoxAnisotropic;
    private global::System.Windows.Forms.Button m_buttonVariogram;
    private global::System.Windows.Forms.Panel m_panelAnisotropic;
    private global::System.Windows.Forms.Label m_labelVariogram;
    private global::System.Windows.Forms.CheckBox m_checkBoxAnisotropyFromVariogram;
    private EnumerableComboBox m_comboBoxVariograms;
    private global::System.Windows.Forms.Panel m_panelParameters;
    private global::System.Windows.Forms.Label m_labelAnisotropy;
    private global::System.Windows.Forms.Label m_labelAngle;
    private FloatTrackbarWithNumericUpDown m_trackBarAngle;
    private FloatTrackbarWithNumericUpDown m_trackBarAnisotropy;
    private ImageView m_ellipseIV;
    /// <summary>
    /// One entry per direction, built in the constructor and given to the markers of that
    /// direction.
    /// </summary>
    private Drawing.GraphicPropertiesCollection[] m_graphicProperties = new Drawing.GraphicPropertiesCollection[4];
    /// <summary>
    /// The constructor takes colors by direction index.
    /// </summary>
    private global::System.Drawing.Color[] m_colors = new global::System.Drawing.Color[] {
        global::System.Drawing.Color.Red,
        global::System.Drawing.Color.LightGreen,
        global::System.Drawing.Color.Blue, 
        global::System.Drawing.Color.Cyan, 
        global::System.Drawing.Color.Orange, 
        global::System.Drawing.Color.Blue };
    /// <summary>
    /// Runs the variogram computation on its tick after a button click.
    /// </summary>
    private Jaltevio.System.Timer m_timer = new Jaltevio.System.Timer();
  }
}
