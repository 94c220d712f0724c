/*
 * Script-callable display functions for object set attributes, grouped under ObjectSets.Display
 * with the Aph4Obj prefix. The Draw overloads funnel into two core versions. One applies a single
 * color and style to the whole attribute; the other colors each object from a scalar attribute.
 * Both first register the image with the application if needed and look up its image view. They
 * then remove the attribute from the view data, restyle it and add it back, so the view holds it
 * once with the new styling. Erase only removes it, ToText builds per-object text graphics, and
 * the Set* helpers edit a single object's standard properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Jaltevio.System;
using Jaltevio.System.Functions;
using DefaultValueAttribute = Jaltevio.System.Functions.DefaultValueAttribute;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Measurements;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Windows;
using Jaltevio.Drawing;
using Aphelion4;
using Aphelion4.Activities;

namespace Jaltevio.ObjectSets.Display
{
	[Jaltevio.System.Functions.Group("ObjectSets.Display")]
	[Jaltevio.Scripting.BasicScript.FunctionsClass(Prefix = "Aph4Obj")]
	public class Functions
	{
		[Description("Draw an attribute in a named color")]
		[OverloadsDescription("Draw an attribute")]
		[AttributeAttribute(0, Spatial = true)]
		[DefaultValue(2, KnownColor.Yellow)]
		[DefaultValue(3, FillStyleEnum.fsSolid)]
		[DefaultValue(4, HatchStyleEnum.Gradient)]
		[DefaultValue(5, 0)]
		public static void Draw(IAttribute inAttribute, IImage inIm, KnownColor lineColor, FillStyleEnum fillStyle, HatchStyleEnum hatchStyle, int lineWidth = 0)
		{
			// Converts the named color with Color.FromKnownColor and passes it to the Color
			// overload, which does the drawing.
			Draw(inAttribute, inIm, Color.FromKnownColor(lineColor), fillStyle, hatchStyle, lineWidth);
		}

		[Description("Draw an attribute in a named color using default hatch style")]
		[AttributeAttribute(0, Spatial = true)]
		[DefaultValue(2, KnownColor.Yellow)]
		[DefaultValue(3, FillStyleEnum.fsSolid)]
		public static void Draw(IAttribute inAttribute, IImage inIm, KnownColor lineColor, FillStyleEnum fillStyle)
		{
			// Supplies the gradient hatch style and a line width of 0, the same defaults declared
			// on the full overload.
			Draw(inAttribute, inIm, lineColor, fillStyle, HatchStyleEnum.Gradient, 0);
		}

		[Description("Draw an attribute in a named color using default fill and hatch style")]
		[AttributeAttribute(0, Spatial = true)]
		[DefaultValue(2, KnownColor.Yellow)]
		public static void Draw(IAttribute inAttribute, IImage inIm, KnownColor lineColor)
		{
			// Adds the solid fill default and continues down the overload chain.
			Draw(inAttribute, inIm, lineColor, FillStyleEnum.fsSolid);
		}

		[Description("Draw an attribute")]
		[AttributeAttribute(0, Spatial = true)]
		[DefaultValue(3, FillStyleEnum.fsSolid)]
		[DefaultValue(4, HatchStyleEnum.Gradient)]
		[DefaultValue(5, 0)]
		public static void Draw(IAttribute inAttribute, IImage inIm, Color lineColor, FillStyleEnum fillStyle, HatchStyleEnum hatchStyle, int lineWidth = 0)
		{
			// Puts the image into the application's image list before asking for its view. When no
			// IImageView comes back, the call returns without drawing.
			if(!Aphelion4.Application.Images.Contains(inIm))
				Aphelion4.Application.Images.Add(inIm);

			IImageView iv = Aphelion4.Application.ImageView(inIm) as IImageView;
			if (iv == null) return;
			// An attribute that is already shown is taken out first. It is added back at the end,
			// so the view data holds one entry for it.
			if (iv.Data.Contains(inAttribute))
			{
				iv.Data.Remove(inAttribute);
			}

			(inAttribute as IDrawable).StandardProperties.LineColor = lineColor;
			(inAttribute as IDrawable).StandardProperties.LineWidth = new SizeF(lineWidth, lineWidth);
			(inAttribute as IDrawable).StandardProperties.FillColor = lineColor;
			(inAttribute as IDrawable).StandardProperties.FillStyle = fillStyle;
			(inAttribute as IDrawable).StandardProperties.HatchStyle = hatchStyle;

			// The attribute is re-added only after its line color, width, fill and hatch are set.
			// The fill color is set to the line color, so shapes are filled in that same color.
			iv.Data.Add(inAttribute);
		}

		[Description("Draw an attribute using default hatch style")]
		[AttributeAttribute(0, Spatial = true)]
		[DefaultValue(3, FillStyleEnum.fsSolid)]
		public static void Draw(IAttribute inAttribute, IImage inIm, Color lineColor, FillStyleEnum fillStyle)
		{
			// Supplies the gradient hatch style and a line width of 0 for the core Color overload.
			Draw(inAttribute, inIm, lineColor, fillStyle, HatchStyleEnum.Gradient, 0);
		}

		[DefaultOverload, AttributeAttribute(0, Spatial = true)] 
		[Description("Draw an attribute using default fill and hatch style")]
		public static void Draw(IAttribute inAttribute, IImage inIm, Color lineColor)
		{
			// The default overload: a solid fill, then the remaining defaults from the overload it
			// calls.
			Draw(inAttribute, inIm, lineColor, FillStyleEnum.fsSolid);
		}

		[Description("Draw an attribute using a color attribute")]
		[AttributeAttribute(0, Spatial = true)]
		[AttributeAttribute(2, Scalar = true)]
		[DefaultValue(3, 1)]
		[DefaultValue(4, FillStyleEnum.fsSolid)]
		[DefaultValue(5, HatchStyleEnum.Gradient)]
		public static void Draw(IAttribute inAttribute, IImage inIm, IAttribute colorAttribute, int lineWidth, FillStyleEnum fillStyle, HatchStyleEnum hatchStyle, bool useLabelPalette = false)
		{
			// These direct casts throw when inAttribute is not spatial or colorAttribute is not
			// scalar. Those are the kinds declared for parameters 0 and 2.
			ISpatialAttribute a = (ISpatialAttribute)inAttribute;
			IScalarAttribute c = (IScalarAttribute)colorAttribute;
			// The label palette is looked up once, by name, and read only when useLabelPalette is
			// true.
			IPalette palette = Jaltevio.Drawing.Globals.Palettes.Find(new LIString("Palette.Label"));

			if (!Aphelion4.Application.Images.Contains(inIm))
				Aphelion4.Application.Images.Add(inIm);

			IImageView iv = Aphelion4.Application.ImageView(inIm) as IImageView;
			if (iv == null) return;
			if (iv.Data.Contains(inAttribute))
			{
				iv.Data.Remove(inAttribute);
			}
			
			// Each object gets its own properties collection. Objects with no drawable graphic, or
			// with no color value, are skipped and keep their current styling.
			foreach (Key key in inAttribute.ObjectSet.Keys)
			{
				IDrawable graphic = a[key] as IDrawable;
				double color = 0;
				if (graphic != null && c.GetValue(key, out color))
				{
					// With the label palette, 0 stays 0 and other values wrap into 1..63: 64 gives
					// 1 + 63 % 63 = 1, and 70 gives 1 + 69 % 63 = 7. Without the palette, the
					// value is used as a packed integer.
					int col = useLabelPalette ? ((int)color == 0 ? 0 : 1 + ((int)color-1) % 63) : (int)color;
					// A packed value holds red in its low byte, then green, then blue, with alpha
					// in the top byte. For 0x00FF8000 this gives r=0x00, g=0x80, b=0xFF and alpha
					// 0.
					byte r = useLabelPalette ? palette[col].R : (byte)(col);
					byte g = useLabelPalette ? palette[col].G : (byte)(col >> 8);
					byte b = useLabelPalette ? palette[col].B : (byte)(col >> 16);
					byte al = useLabelPalette ? palette[col].A : (byte)(col >> 24);

					// A zero alpha, from a packed value or a palette entry, is treated as fully
					// opaque, so plain RGB values still draw visibly.
					if (al == 0)
						al = 255;

					IGraphicPropertiesCollection collection = new GraphicPropertiesCollection();
					IStandardProperties properties = new StandardProperties();

					properties.LineColor = Color.FromArgb(al, r, g, b);
					properties.LineWidth = new SizeF(lineWidth, lineWidth);
					properties.FillColor = properties.LineColor;
					properties.FillStyle = fillStyle;
					properties.HatchStyle = hatchStyle;

					collection.Add(properties);

					// The object's graphic is given the new collection, which holds only these
					// standard properties.
					graphic.GraphicPropertiesCollection = collection;
				}
			}
			
			iv.Data.Add(inAttribute);
		}

		[Description("Erase a drawn attribute")]
		public static void Erase(IAttribute inAttribute, IImage inIm)
		{
			// Unlike Draw, an image missing from the application's list is not added; the call
			// simply returns.
			if (!Aphelion4.Application.Images.Contains(inIm))
				return;

			IImageView iv = Aphelion4.Application.ImageView(inIm) as IImageView;
			if (iv == null) return;
			if (iv.Data.Contains(inAttribute))
			{
				iv.Data.Remove(inAttribute);
			}
		}

		[Description("Open a grid displaying an ObjectSet")]
		public static void ShowGrid(IObjectSet inOS)
		{
			// Passes the work to the application's Developer activity, which is found by its type.
			Aphelion4.Application.Activities.Find<Developer>().ShowGrid(inOS);
		}

		[Description("Expand or collapse a composite attribute in the  grid displaying the ObjectSet")]
		public static void Expand(IAttribute inAttribute, bool expand)
		{
			// Passes the work to the Developer activity, found the same way as in ShowGrid.
			Aphelion4.Application.Activities.Find<Developer>().Expand(inAttribute, expand);
		}

		[Description("Convert the values of an attribute to text objects stored in another attribute and placed according to X and Y location attributes")]
		[NoProgress]
		[AttributeAttribute(1, DataType = "Jaltevio.Geometry.TwoD.IShape, Jaltevio.Core")]
		[AttributeAttribute(2, OwnerObjectSetIndex = 0, Scalar = true)]
		[AttributeAttribute(3, OwnerObjectSetIndex = 0, Scalar = true)]
		[DefaultValue(4, 10)]
		[DefaultValue(6, false)]
		public static void ToText(IAttribute inAttribute, IAttribute outTextAttribute, IAttribute xLocation, IAttribute yLocation, float fontSize, AlignmentEnum textAlignment, bool autoScale)
		{
			// Font size and auto-scale are set once, on the output attribute's text properties, so
			// every text object shares them. The existing font family is kept.
			ITextProperties tp = (outTextAttribute as IDrawable).GraphicPropertiesCollection.Find<ITextProperties>();
			tp.AutoScale = autoScale;
			tp.Font = new Font(tp.Font.FontFamily, fontSize);

			foreach (Key key in inAttribute.ObjectSet.Keys)
			{
				// Each value is turned into text with ToString. The X and Y attributes, declared
				// as scalars of the same object set, are cast to float for the position.
				string s = inAttribute[key].ToString();
				float xLoc = (float)xLocation[key];
				float yLoc = (float)yLocation[key];

				outTextAttribute[key] = new Text(s, xLoc, yLoc);
				// The new text is read back through the attribute so that its alignment can be
				// set.
				IText text = outTextAttribute[key] as IText;
				text.Alignment = textAlignment;	
			}
		}

		public static void SetFillStyle(IAttribute attribute, Key key, FillStyleEnum fillStyle)
		{
			// Each Set* helper edits one object's standard properties, which GetStandardProperties
			// creates when they are absent.
			GetStandardProperties(attribute, key).FillStyle = fillStyle;
		}

		public static void SetFillColor(IAttribute attribute, Key key, Color color)
		{
			GetStandardProperties(attribute, key).FillColor = color;
		}

		public static void SetLineStyle(IAttribute attribute, Key key, LineStyleEnum lineStyle)
		{
			GetStandardProperties(attribute, key).LineStyle = lineStyle;
		}

		public static void SetLineColor(IAttribute attribute, Key key, Color color)
		{
			GetStandardProperties(attribute, key).LineColor = color;
		}

		private static IStandardProperties GetStandardProperties(IAttribute attribute, Key key)
		{
			IDrawable drawable = attribute[key] as IDrawable;
			// A value that is not drawable raises an exception naming the attribute.
			if (drawable == null) throw new Jaltevio.System.Exception(string.Format("Attribute {0} is not a spatial attribute", attribute.Name));
			// A drawable with no property collection gets a new one holding a fresh
			// StandardProperties before StandardProperties is read from it.
			if(drawable.GraphicPropertiesCollection == null)
			{
				drawable.GraphicPropertiesCollection = new GraphicPropertiesCollection();
				StandardProperties sp = new StandardProperties();
				drawable.GraphicPropertiesCollection.Add(sp);
			}
			return drawable.StandardProperties;
		}
	}
}
