using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Functions;
using static Jaltevio.System.Functions.FunctionView;
using PointF = Jaltevio.Geometry.TwoD.PointF;
using Exception = System.Exception;

namespace Jaltevio.Images.Geometry
{
	using Color = global::System.Drawing.Color;
	/// <summary>
	/// Interactor for a Warp Image method, used ot work with the input and reference image view.
	/// </summary>
	internal class WarpInteractor : UserControl, IMethodInteractor
	{
		/// <summary>
		/// Array of colors available for the points.
		/// </summary>
		static Color[] tableColor = new Color[] { Color.Red, Color.Chartreuse, Color.Blue, Color.Yellow, Color.Magenta, Color.Pink, Color.Cyan, Color.Orange, Color.Ivory, Color.Brown };

		#region Field

		/// <summary>
		/// The Method to interact with.
		/// </summary>
		private Method m_method;
		/// <summary>
		/// The index of the Method Parameter of type IImage.
		/// </summary>
		private int m_imageArgIndex;
		/// <summary>
		/// The index of the Method Parameter of type Pair<ICoordinatesD, ICoordinatesD>[].
		/// </summary>
		private int m_warpPointsArgIndex;
		/// <summary>
		/// Editor for the input image type argument of the method.
		/// </summary>
		private ImageArgumentEditor m_imageEditor;
		/// <summary>
		/// Editor for the warp point type argument of the method.
		/// </summary>
		private WarpPointsArgumentEditor m_warpPointsEditor;
		/// <summary>
		/// Current input image window.
		/// </summary>
		private IImageView m_inputImageView;
		/// <summary>
		/// Current reference image window.
		/// </summary>
		private IImageView m_refImageView;
		/// <summary>
		/// Points of the input image.
		/// </summary>
		private ShapeSet m_inputPoints = new ShapeSet();
		/// <summary>
		/// Reference points of the reference image.
		/// </summary>
		private ShapeSet m_refPoints = new ShapeSet();
		/// <summary>
		/// The name of the property of the data object which allows that instance of the Object to be
		/// shown in the VIEWERS VIEW window. Read-only.
		/// </summary>
		protected static LIString m_showInViewersViewPropertyName = new LIString("Property.Object.ShowInViewersView");
		/// <summary>
		/// The name of the property of the data object which allows that instance of the Object to be
		/// shown in the title bar. Read-only.
		/// </summary>
		protected static LIString m_showInTitleBarPropertyName = new LIString("Property.Object.ShowInTitleBar");
		/// <summary>
		/// The DrawingTool to manipulate points.
		/// </summary>
		private IDrawingTool m_drawingTool;
		/// <summary>
		/// The index for the color of a new pair of points.
		/// </summary>
		private int m_colorIndex = 0;
		/// <summary>
		/// This field is used to prevent event triggering.
		/// </summary>
		private bool m_skipEvent = false;
		/// <summary>
		/// Combo box to select the reference image.
		/// </summary>
		private EnumerableComboBox m_comboBoxRefImage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		#endregion	  
		#region Constausor
		/// <summary>
		/// Creates an instance of the WarpInteractor.
		/// </summary>
		/// <param name="method">The Method this object interacts with.</param>
		/// <param name="imageArgIndex">The index of the Method Parameter of type IImage.</param>
		/// <param name="warpPointsArgIndex">The index of the Method Parameter of type Pair<ICoordinatesD, ICoordinatesD>[].</param> 
		public WarpInteractor(Method method, int imageArgIndex, int warpPointsArgIndex)
		{
			InitializeComponent();			
			this.Name = Library.LocalizedString("WarpInteractor.Reference Image");	  
			this.m_inputPoints.SetName(new LIString("WarpInteractor.Points"));
			this.m_refPoints.SetName(new LIString("WarpInteractor.Points"));

			// Both point sets are shown in the viewers view but kept out of the title bar.
			ExtendedPropertiesHelper.SetValue(m_inputPoints, m_showInViewersViewPropertyName, true,
				ExtendedPropertyFeaturesEnum.epfNone);
			ExtendedPropertiesHelper.SetValue(m_inputPoints, m_showInTitleBarPropertyName, false,
				ExtendedPropertyFeaturesEnum.epfNone);			
			ExtendedPropertiesHelper.SetValue(m_refPoints, m_showInViewersViewPropertyName, true,
				ExtendedPropertyFeaturesEnum.epfNone);
			ExtendedPropertiesHelper.SetValue(m_refPoints, m_showInTitleBarPropertyName, false,
				ExtendedPropertyFeaturesEnum.epfNone);					
									 
			// Only when this check passes are the fields set and the handlers subscribed.
			// Otherwise the control is built with no method attached.
			if  (method.Parameters[imageArgIndex].ParameterType.Name == "IImage" && method.Parameters[warpPointsArgIndex].ParameterType.Name != "IMatrixD")
			{
				this.m_method = method;  
				this.m_imageArgIndex = imageArgIndex;
				this.m_warpPointsArgIndex = warpPointsArgIndex;

				this.m_imageEditor = method.Editor(imageArgIndex) as ImageArgumentEditor;
				this.m_warpPointsEditor = method.Editor(warpPointsArgIndex) as WarpPointsArgumentEditor;

				// The editors must be of the expected types. Every later handler depends on them.
				if (this.m_imageEditor == null)
					throw new Exception(String.Format(Library.LocalizedString("Parameter '{0}' of method '{1}' is not of type IImage"),
						method.Parameters[imageArgIndex].Name, method));
				if (this.m_warpPointsEditor == null)
					throw new Exception(String.Format(Library.LocalizedString("Parameter '{0}' of method '{1}' is not of type Pair<ICoordinatesD, ICoordinatesD>[]"),
						method.Parameters[warpPointsArgIndex].Name, method));

				// Handlers are attached while the method is selected and detached when it is not,
				// so an unselected method does not react to image or point changes.
				method.PropertyChanged += OnMethod_PropertyChanged;
				this.m_method.Interactors.Add(this);
			} 
		}      
		#endregion

		/// <summary>
		/// Callback for the Method.PropertyChanged event.
		/// </summary>
		void OnMethod_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{								   
			if (e.PropertyName == "Selected")
			{
				if (m_method.Selected)
				{
					m_imageEditor.ValueChanged += OnImageSelectedIndexChanged;
					m_comboBoxRefImage.SelectedIndexChanged += OnImageSelectedIndexChanged;			   
		
					// Setting Enumerable fills the combo box with the application's current
					// images.
					m_comboBoxRefImage.Enumerable = Library.ScriptableApplication.Images;				   

					// Deleting a drawn point on either image removes the whole pair.
					m_inputPoints.ItemRemoved += OnPointsItemRemoved;
					m_refPoints.ItemRemoved += OnPointsItemRemoved;
				}
				else
				{
					m_imageEditor.ValueChanged -= OnImageSelectedIndexChanged;
					m_comboBoxRefImage.SelectedIndexChanged -= OnImageSelectedIndexChanged;				   
					// Clearing the source empties the list while the method is unselected.
					m_comboBoxRefImage.Enumerable = null;

					m_inputPoints.ItemRemoved -= OnPointsItemRemoved;
					m_refPoints.ItemRemoved -= OnPointsItemRemoved;
				}
			} 						
		}

		/// <summary>
		/// Callback for the ShapeSet.ItemRemoved event.
		/// </summary>
		void OnPointsItemRemoved(object sender, ICollectionEventArgs e)
		{											   
			// The flag stops the cascade. Removing the matching point from the other set, and
			// removing the pair from the editor list, both raise removal events, and those
			// handlers would remove again at the same index.
			if (m_skipEvent)
				return;
			using (new PropertyRestore(this, "m_skipEvent", true))
			{ 
				// Index i in m_inputPoints, m_refPoints and the editor's WarpPoints always refers
				// to the same pair, so one index removes the pair everywhere.
				int itemIndex = (int)e.Index;				   
				// The flag is already set, so OnWarpPointsItemRemoved returns early here and
				// leaves the sets to this handler.
				m_warpPointsEditor.WarpPoints.RemoveAt(itemIndex);				   
				
				if (sender == m_inputPoints)			   
				{					  
					m_refPoints.RemoveAt(itemIndex);
				}				
				else if (sender == m_refPoints)
				{					 
					m_inputPoints.RemoveAt(itemIndex);
				}
			}
		}		

		/// <summary>
		/// Callback for the WarpPointsArgumentEditor. WarpPoints.ItemAdded event.
		/// </summary>
		void OnWarpPointsItemAdded(object sender, ICollectionEventArgs e)
		{  							   
			Pair<ICoordinatesD, ICoordinatesD> warpPoints = (Pair<ICoordinatesD, ICoordinatesD>)e.Item;						
									
			// Colours cycle through the table. With 10 entries, the 11th pair is red again, like
			// the 1st.
			Color c = tableColor[m_colorIndex++];
			if (m_colorIndex == tableColor.Length)
				m_colorIndex = 0;

			// The editor holds doubles and the drawn points hold floats, so precision is reduced
			// for display only.
			IPointF point = new PointF((float)warpPoints.First.X.Value, (float)warpPoints.First.Y.Value);
			SetColor(point, c);

			// The input point is added before the reference point so both sets stay the same
			// length and share the index.
			m_inputPoints.Add(point);
								
			point = new PointF((float)warpPoints.Second.X.Value, (float)warpPoints.Second.Y.Value);
			SetColor(point, c);
			m_refPoints.Add(point);			
		}

		/// <summary>
		/// Callback for the WarpPointsArgumentEditor. WarpPoints.ItemRemoved event.
		/// </summary>
		void OnWarpPointsItemRemoved(object sender, ICollectionEventArgs e)
		{										  
			// Skipped while this interactor is itself removing the pair, because the sets are
			// already being updated.
			if (m_skipEvent)
				return;

			int itemIndex = (int)e.Index;
			m_inputPoints.RemoveAt(itemIndex);
			m_refPoints.RemoveAt(itemIndex);
		}

		/// <summary>
		/// Callback for the WarpPointsArgumentEditor. WarpPoints.ItemChanged event.
		/// </summary>
		void OnWarpPointsItemChanged(object sender, ICollectionEventArgs e)
		{												  
			// Skipped during a drag, because the drawn point already has the new position.
			if (m_skipEvent)
				return;

			Pair<ICoordinatesD, ICoordinatesD> warpPoints = (Pair<ICoordinatesD, ICoordinatesD>)e.Item;

			PointF point = new PointF((float)warpPoints.First.X.Value, (float)warpPoints.First.Y.Value);
			PointF refPoint = new PointF((float)warpPoints.Second.X.Value, (float)warpPoints.Second.Y.Value);
			
			int itemIndex = (int)e.Index;

			((IDrawable)point).GraphicPropertiesCollection =
				(m_inputPoints[itemIndex] as IDrawable).GraphicPropertiesCollection;			
			m_inputPoints[itemIndex] = point;

			((IDrawable)refPoint).GraphicPropertiesCollection =
				(m_refPoints[itemIndex] as IDrawable).GraphicPropertiesCollection;
			m_refPoints[itemIndex] = refPoint;  			
		}

		/// <summary>
		/// Callback for the SelectedIndexChanged event.
		/// </summary>
		private void OnImageSelectedIndexChanged(object sender, EventArgs e)
		{					 
			if (sender == m_comboBoxRefImage)
			{						 
				// The points are detached from the previous view first, so a set is shown on only
				// one view at a time.
				if (m_refImageView != null)
				{
					m_refImageView.Data.Remove(m_refPoints);																							
					(m_refImageView as ImageView).GotFocus -= OnImageViewGotFocus;	
				}					
				
				// A null image or an image without a view leaves m_refImageView null, and nothing
				// is attached.
				m_refImageView = Library.ScriptableApplication.ImageView(m_comboBoxRefImage.SelectedValue as IImage) as IImageView;
				if (m_refImageView!= null)
				{					
					m_refImageView.Data.Add(m_refPoints);					
					(m_refImageView as ImageView).GotFocus += OnImageViewGotFocus;	
				}				
			}									  
			else
			{ 
				if (m_inputImageView != null)
				{
					m_inputImageView.Data.Remove(m_inputPoints);															
					(m_inputImageView as ImageView).GotFocus -= OnImageViewGotFocus;	
				}			  
				
				m_inputImageView = Library.ScriptableApplication.ImageView(m_imageEditor.Value as IImage) as IImageView;
				if (m_inputImageView!= null)	
				{					
					m_inputImageView.Data.Add(m_inputPoints);					
					(m_inputImageView as ImageView).GotFocus += OnImageViewGotFocus;
				}				
			}	   			 			 	
			// Editing is enabled only when both a reference image is chosen and an input image is
			// set.
			Activate(m_comboBoxRefImage.SelectedIndex >= 0 && m_imageEditor.Value != null);			
		}

		/// <summary>
		/// Callback for the GotFocus event of the image view Control.
		/// </summary>
		void OnImageViewGotFocus(object sender, EventArgs e)
		{
			// The tool is only obtained in Activate, so focus changes before that are ignored.
			if (m_drawingTool == null)
				return;

			// The focused view decides which set the drawing tool edits, and so whether a drag
			// moves an input or a reference point.
			if (sender == m_refImageView)			
				m_drawingTool.CurrentShapeSet = m_refPoints;			
			else if (sender == m_inputImageView)			
				m_drawingTool.CurrentShapeSet = m_inputPoints;				
		}

		/// <summary>
		/// Callback for the Moved event of the current DrawingTool.
		/// </summary>
		private void OnDrawingToolMoved(object sender, EventArgs e)
		{
			if (m_drawingTool.Selection.Count < 1)
				return;

			// Writing the dragged position back into the editor raises ItemChanged. Without the
			// flag, OnWarpPointsItemChanged would replace the point the tool is still dragging.
			using (new PropertyRestore(this, "m_skipEvent", true))
			{
				if (m_drawingTool.CurrentShapeSet == m_inputPoints)
				{
					IPointF inpPoint = m_drawingTool.Selection[0] as IPointF;

					// The pair is found by the dragged point's position in its set, which follows
					// the shared-index rule.
					m_warpPointsEditor.SelectPair(m_inputPoints.IndexOf(inpPoint));
					// The casts truncate toward zero, so a drag to (12.7, 40.2) stores (12, 40).
					m_warpPointsEditor.SetInputPointValues((int)inpPoint.X, (int)inpPoint.Y);
				}
				else if (m_drawingTool.CurrentShapeSet == m_refPoints)
				{
					IPointF refPoint = m_drawingTool.Selection[0] as IPointF;

					m_warpPointsEditor.SelectPair(m_refPoints.IndexOf(refPoint));
					m_warpPointsEditor.SetRefPointValues((int)refPoint.X, (int)refPoint.Y);
				}
			}
		}	

		#region IMethodInteractor Member
		public IMethodInteractor Clone(Method clonedMethod)
		{
			// The clone is built on the cloned method with the same indexes, and its constructor
			// registers it with that method.
			return new WarpInteractor(clonedMethod, m_imageArgIndex, m_warpPointsArgIndex);
		}
		#endregion			   
		
		/// <summary>
		/// Activates/deactivates the interactor.
		/// </summary>
		private void Activate(bool value)
		{
			try
			{					
				if (Library.ScriptableApplication != null)
				{
					// The first drawing tool found is used. If none exists, m_drawingTool keeps
					// its earlier value.
					IDrawingTool[] drawingTools = Library.ScriptableApplication.Get<IDrawingTool>(true);
					if (drawingTools != null && drawingTools.Length != 0)						 
						m_drawingTool = drawingTools[0];
				}
									 
				if (value == true)
				{	
					// Removing before adding keeps repeated Activate(true) calls from subscribing
					// each handler twice.
					m_warpPointsEditor.WarpPoints.ItemAdded -= OnWarpPointsItemAdded;
					m_warpPointsEditor.WarpPoints.ItemRemoved -= OnWarpPointsItemRemoved;
					m_warpPointsEditor.WarpPoints.ItemChanged -= OnWarpPointsItemChanged;
					m_drawingTool.Moved -= OnDrawingToolMoved;

					m_warpPointsEditor.WarpPoints.ItemAdded += OnWarpPointsItemAdded;
					m_warpPointsEditor.WarpPoints.ItemRemoved += OnWarpPointsItemRemoved;
					m_warpPointsEditor.WarpPoints.ItemChanged += OnWarpPointsItemChanged;
									 
					// One point at a time is selected, because OnDrawingToolMoved reads only
					// Selection[0].
					m_drawingTool.MultipleSelectionEnabled = false;
					m_drawingTool.Moved += OnDrawingToolMoved;

					// The drawn points are rebuilt from the editor's pairs, including those it held
					// or got while deactivated, so both sets share the editor's indexes again.
					m_inputPoints.Clear();
					m_refPoints.Clear();
					for (int i = 0; i < m_warpPointsEditor.WarpPoints.Count; i++)
						OnWarpPointsItemAdded(m_warpPointsEditor.WarpPoints,
							new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdded, i, m_warpPointsEditor.WarpPoints[i]));
				}
				else
				{
					m_warpPointsEditor.WarpPoints.ItemAdded -= OnWarpPointsItemAdded;
					m_warpPointsEditor.WarpPoints.ItemRemoved -= OnWarpPointsItemRemoved;
					m_warpPointsEditor.WarpPoints.ItemChanged -= OnWarpPointsItemChanged;
				  
					// Deactivating gives the tool back multiple selection and stops edits from
					// reaching the warp points.
					m_drawingTool.MultipleSelectionEnabled = true;
					m_drawingTool.Moved -= OnDrawingToolMoved;
				}					 
			}
			catch (Exception ex)
			{  
				// Failures here are reported instead of thrown, because this runs from UI event
				// callbacks.
				Library.ExceptionHandler.HandleException(ex);
			}
		}

		/// <summary>
		/// Sets a specific color to the point.
		/// </summary>
		/// <param name="point">Point to change.</param>
		/// <param name="color">The assigned color.</param>
		private void SetColor(IPointF point, Color color)
		{	
			IDrawable drawable = point;
			// Each point gets its own collection, so recolouring one point never changes another.
			drawable.GraphicPropertiesCollection = new GraphicPropertiesCollection();
			drawable.GraphicPropertiesCollection.Add(new StandardProperties());			
			drawable.StandardProperties.LineColor = color;								   
		}

		/// <summary>
		/// Releases the unmanaged resources used by the Control and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_comboBoxRefImage = new EnumerableComboBox();
			this.SuspendLayout();
			// 
			// m_comboBoxRefImage
			// 
			this.m_comboBoxRefImage.Anchor =
				((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxRefImage.AutoPopulate = false;
			this.m_comboBoxRefImage.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxRefImage.Enumerable = null;			
			this.m_comboBoxRefImage.FormattingEnabled = true;
			this.m_comboBoxRefImage.Location = new global::System.Drawing.Point(0, 0);
			this.m_comboBoxRefImage.Name = "m_comboBoxRefImage";
			this.m_comboBoxRefImage.Size = new global::System.Drawing.Size(150, 21);
			this.m_comboBoxRefImage.TabIndex = 0;
			// 
			// WarpInteractor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;			
			this.AutoSize = true;			
			this.Controls.Add(this.m_comboBoxRefImage);
			this.Name = "WarpInteractor";
			this.Size = new global::System.Drawing.Size(150, 24);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
