/*
 * Implements a radial gradient brush whose Center, RadiusX, RadiusY and GradientOrigin are
 * dependency properties backed by an X11 radial gradient info object. The static constructor
 * registers each property with a get and a set callback, and those callbacks read and write the
 * info object held in _brushInfo whenever it is of the radial type. TryParse rebuilds a brush from
 * the text that ToString produces by splitting it into tagged segments and converting each one.
 * PreprocessorParseBrush works at another stage: it turns an XML brush node into C# source text
 * that declares, constructs and configures a brush and assigns it to a parent member.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// All rendering state lives in _brushInfo, which both constructors set and the two X11
	/// properties expose.
	/// </summary>
	public class RadialGradientBrush :GradientBrush
	{
		#region Public fields

		/// <summary>
		/// Registered in the static constructor with default (0.5, 0.5); its callbacks are
		/// GetCenter and SetCenter.
		/// </summary>
		public static readonly System.Windows.DependencyProperty CenterProperty;

		/// <summary>
		/// RadiusX and RadiusY both default to 0.5 and use their own get and set callbacks.
		/// </summary>
		public static readonly System.Windows.DependencyProperty RadiusXProperty;

		public static readonly System.Windows.DependencyProperty RadiusYProperty;

		/// <summary>
		/// Defaults to (0.5, 0.5), the same as Center, so a new brush starts with its origin at the
		/// center.
		/// </summary>
		public static readonly System.Windows.DependencyProperty GradientOriginProperty;

		#endregion
		

		#region Private variables

		private static Dictionary<string, int> cs = null;
		private static Dictionary<string, int> ct = null;

		#endregion


		#region Constructor / Destructor

		/// <summary>
		/// Builds radial info with center and origin (0.5, 0.5), both radii 0.5 and an empty stop
		/// list. These are the same values the static constructor registers as defaults, so a fresh
		/// brush reads the same whether a value comes from the info object or from the stored
		/// default.
		/// </summary>
		public RadialGradientBrush()
		{
			// Initialization.
			IList<X11IGradientStop> gradientStops = new List<X11IGradientStop>();


			_brushInfo = X11BrushInfo.RadialGradientBrush(new Point(0.5, 0.5),
			                                              0.5, 0.5,
			                                              new Point(0.5, 0.5),
			                                              gradientStops);
		}

		/// <summary>
		/// If the given info is not the radial type, X11RadialGradientBrushInfo yields null, the
		/// getters fall back to stored values and the setters write nothing into it.
		/// </summary>
		public RadialGradientBrush(X11GradientBrushInfo brushInfo)
		{
			// Initialization.
			_brushInfo = brushInfo;
		}

		#endregion

		#region Initialization code

		/// <summary>
		/// Runs once before the type is first used, so the four static property fields are set
		/// before any instance accessor calls GetValue or SetValue. Each registration pairs a
		/// default with a getter and a setter that redirect to the X11 info object.
		/// </summary>
		static RadialGradientBrush()
		{
			// Initialization.
			XrwObjectPropertyMetadata centerMetadata = new XrwObjectPropertyMetadata(new Point(0.5, 0.5), FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetCenter), new XrwObjectSetValueCallback(SetCenter));
			CenterProperty = DependencyProperty.Register("Center", typeof(Point), typeof(RadialGradientBrush), centerMetadata);

			XrwObjectPropertyMetadata radiusXMetadata = new XrwObjectPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetRadiusX), new XrwObjectSetValueCallback(SetRadiusX));
			RadiusXProperty = DependencyProperty.Register("RadiusX", typeof(double), typeof(RadialGradientBrush), radiusXMetadata);

			XrwObjectPropertyMetadata radiusYMetadata = new XrwObjectPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetRadiusY), new XrwObjectSetValueCallback(SetRadiusY));
			RadiusYProperty = DependencyProperty.Register("RadiusY", typeof(double), typeof(RadialGradientBrush), radiusYMetadata);

			XrwObjectPropertyMetadata gradientOriginMetadata = new XrwObjectPropertyMetadata(new Point(0.5, 0.5), FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetGradientOrigin), new XrwObjectSetValueCallback(SetGradientOrigin));
			GradientOriginProperty = DependencyProperty.Register("GradientOrigin", typeof(Point), typeof(RadialGradientBrush), gradientOriginMetadata);
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// The callbacks registered for this property are GetCenter and SetCenter, so the value may
		/// live in the X11 info rather than in the property store.
		/// </summary>
		public Point Center
		{
			get	{ return (Point)base.GetValue(CenterProperty); }
			set	{ base.SetValue(CenterProperty, value); }
		}

		public double RadiusX
		{
			get	{ return (double)base.GetValue(RadiusXProperty); }
			set	{ base.SetValue(RadiusXProperty, value); }
		}

		public double RadiusY
		{
			get	{ return (double)base.GetValue(RadiusYProperty); }
			set	{ base.SetValue(RadiusYProperty, value); }
		}

		public Point GradientOrigin
		{
			get	{ return (Point)base.GetValue(GradientOriginProperty); }
			set	{ base.SetValue(GradientOriginProperty, value); }
		}

		public override X11BrushInfo	X11BrushInfo		{ get { return _brushInfo; } }
		/// <summary>
		/// The as cast yields null when _brushInfo holds another info type; every callback below
		/// checks for that null before touching it.
		/// </summary>
		public X11RadialGradientBrushInfo	X11RadialGradientBrushInfo	{ get { return _brushInfo as X11RadialGradientBrushInfo; } }
		
		#endregion


		#region Private functions

		/// <summary>
		/// Returns the value from the radial info when there is one; otherwise falls back to the
		/// value stored for CenterProperty, read without the get callback.
		/// </summary>
		private static object GetCenter(DependencyObject d)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			// The as cast gives null both for a null d and for any other DependencyObject type, so
			// both throw here.
			if (radialGradientBrush == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				return radialGradientBrush.X11RadialGradientBrushInfo.Center;
			}

			// Return result.
			return (Point)d.GetValueWithoutXrwObjectGetValueCallback(CenterProperty);
		}

		/// <summary>
		/// Writes only into the radial info object; when _brushInfo is another type, this callback
		/// keeps nothing itself.
		/// </summary>
		private static void SetCenter(DependencyObject d, object value)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			if (radialGradientBrush == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Validate object type.
			if (typeof(Point) != value.GetType())
			{
				// The comparison needs the exact runtime type, and a null value already fails at
				// value.GetType() before this check.
				throw new ArgumentException("The object 'value' must be of type 'System.Windows.Point'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				radialGradientBrush.X11RadialGradientBrushInfo.Center = (Point)value;
			}
		}

		/// <summary>
		/// Same pattern as GetCenter; the fallback returns the stored object as it is, without a
		/// cast.
		/// </summary>
		private static object GetRadiusX(DependencyObject d)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			if (radialGradientBrush == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				return radialGradientBrush.X11RadialGradientBrushInfo.RadiusX;
			}

			// Return result.
			return d.GetValueWithoutXrwObjectGetValueCallback(RadiusXProperty);
		}

		/// <summary>
		/// Same pattern as SetCenter, applied to a double.
		/// </summary>
		private static void SetRadiusX(DependencyObject d, object value)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			if (radialGradientBrush == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Validate object type.
			if (typeof(double) != value.GetType())
			{
				// An exact type match is needed: a boxed int such as 1 is rejected, while 1.0
				// passes.
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				radialGradientBrush.X11RadialGradientBrushInfo.RadiusX = (double)value;
			}
		}

		/// <summary>
		/// Mirrors GetRadiusX for the vertical radius.
		/// </summary>
		private static object GetRadiusY(DependencyObject d)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			if (radialGradientBrush == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				return radialGradientBrush.X11RadialGradientBrushInfo.RadiusY;
			}

			// Return result.
			return d.GetValueWithoutXrwObjectGetValueCallback(RadiusYProperty);
		}

		/// <summary>
		/// Mirrors SetRadiusX, including the exact double check.
		/// </summary>
		private static void SetRadiusY(DependencyObject d, object value)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			if (radialGradientBrush == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Validate object type.
			if (typeof(double) != value.GetType())
			{
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				radialGradientBrush.X11RadialGradientBrushInfo.RadiusY = (double)value;
			}
		}

		/// <summary>
		/// Same pattern as GetCenter, applied to the origin point.
		/// </summary>
		private static object GetGradientOrigin(DependencyObject d)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			if (radialGradientBrush == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				return radialGradientBrush.X11RadialGradientBrushInfo.GradientOrigin;
			}

			// Return result.
			return (Point)d.GetValueWithoutXrwObjectGetValueCallback(GradientOriginProperty);
		}

		/// <summary>
		/// Same pattern as SetCenter, applied to the origin point.
		/// </summary>
		private static void SetGradientOrigin(DependencyObject d, object value)
		{
			// Convert DependencyObject to RadialGradientBrush.
			RadialGradientBrush radialGradientBrush = d as RadialGradientBrush;
			if (radialGradientBrush == null)
			{
				throw new System.ArgumentException("The DependencyObject 'd' must be of type 'RadialGradientBrush'.");
			}

			// Validate object type.
			if (typeof(Point) != value.GetType())
			{
				throw new System.ArgumentException("The object 'value' must be of type 'System.Windows.Point'.");
			}

			// Check result.
			if (radialGradientBrush.X11RadialGradientBrushInfo != null)
			{
				radialGradientBrush.X11RadialGradientBrushInfo.GradientOrigin = (Point)value;
			}
		}

		#endregion


		#region Public code

		/// <summary>
		/// Null or empty input gives false with a null brush, and "Empty" gives true with a null
		/// brush. In every other case a brush is created, so on false the caller still gets a brush
		/// with each segment that did convert already applied.
		/// </summary>
		public static bool TryParse(string strBrush, out RadialGradientBrush brush)
		{
			// Initialization.
			brush = null;

			// Validate input parameters.
			if (string.IsNullOrEmpty(strBrush))
			{
				return false;
			}
			// Accepts the ToString form by removing the type name plus ":{" and then cutting at
			// the last "}". Replace removes every occurrence, not only the leading one. Example:
			// "System.Windows.Media.RadialGradientBrush:{Empty}" becomes "Empty".
			if (strBrush.StartsWith(typeof(RadialGradientBrush).FullName))
			{
				strBrush = strBrush.Replace(typeof(RadialGradientBrush).FullName + ":{", "").Trim();

				int lastIndex = strBrush.LastIndexOf("}");
				// A "}" at position 0 is left in place, and a missing brace gives -1, so nothing
				// is cut.
				if ((lastIndex > 0) &&
				    (lastIndex <= strBrush.Length - 1))
				{
					strBrush = strBrush.Substring(0, lastIndex).Trim();
				}
			}
			// This test runs after the stripping, so both "Empty" and its wrapped form return true
			// while brush stays null.
			if ( (!string.IsNullOrEmpty(strBrush)) &&
			     (strBrush.Equals("Empty")) )
			{
				return true;
			}

			// Initialization.
			bool result = true;

			// Create brush.
			brush = new RadialGradientBrush();

			// Update input parameter.
			strBrush = strBrush.Replace("Opacity:",			"°Opacity:");
			strBrush = strBrush.Replace("Center:",			"°Center:");
			strBrush = strBrush.Replace("RadiusX:",			"°RadiusX:");
			strBrush = strBrush.Replace("RadiusY:",			"°RadiusY:");
			strBrush = strBrush.Replace("GradientOrigin:",	"°GradientOrigin:");
			strBrush = strBrush.Replace("GradientStops:",	"°GradientStops:");

			// Split brush.
			string[] strData = strBrush.Split('°');
			// A "°" is placed before each tag so that the split yields one segment per tag.
			// Example: "Opacity:0.5 Center:{0.5,0.5} RadiusX:0.5" splits into "", "Opacity:0.5 ",
			// "Center:{0.5,0.5} " and "RadiusX:0.5". The empty first segment matches no branch and
			// is skipped. Branches test Contains in this order, so a segment goes to the first tag
			// found in it.
			for (int loop = 0 ; loop < strData.Length ; loop++)
			{
				if (strData[loop].Contains("Opacity:"))
				{
					strData[loop] = strData[loop].Replace("Opacity:", "").Trim();

					double opacity = 0.0;
					// NumberStyles.Any with the invariant culture reads "." as the decimal
					// separator. A failed value clears result, but the loop still goes on with the
					// remaining segments.
					if (!double.TryParse(strData[loop], NumberStyles.Any, CultureInfo.InvariantCulture, out opacity))
					{
						result = false;
					}
					else
					{
						brush.Opacity = opacity;
					}
				}
				else if (strData[loop].Contains("Center:"))
				{
					// Removes the tag together with its opening brace, and the last "}" is then
					// cut, so "Center:{0.5,0.5} " becomes "0.5,0.5" for PointConverter.
					strData[loop] = strData[loop].Replace("Center:{", "").Trim();

					int lastIndex = strData[loop].LastIndexOf("}");
					if ((lastIndex > 0) &&
					    (lastIndex <= strData[loop].Length - 1))
					{
						strData[loop] = strData[loop].Substring(0, lastIndex).Trim();
					}

					PointConverter converter = new PointConverter();
					// A malformed point sets result to false instead of throwing.
					try
					{
						brush.Center = (Point)converter.ConvertFrom(strData[loop]);
					}
					catch (Exception)
					{
						result = false;
					}
				}
				else if (strData[loop].Contains("RadiusX:"))
				{
					strData[loop] = strData[loop].Replace("RadiusX:", "").Trim();

					double radiusX = 0.0;
					// Same invariant parsing as Opacity; a failure keeps the registered default
					// radius on the returned brush.
					if (!double.TryParse(strData[loop], NumberStyles.Any, CultureInfo.InvariantCulture, out radiusX))
					{
						result = false;
					}
					else
					{
						brush.RadiusX = radiusX;
					}
				}
				else if (strData[loop].Contains("RadiusY:"))
				{
					strData[loop] = strData[loop].Replace("RadiusY:", "").Trim();

					double radiusY = 0.0;
					if (!double.TryParse(strData[loop], NumberStyles.Any, CultureInfo.InvariantCulture, out radiusY))
					{
						result = false;
					}
					else
					{
						brush.RadiusY = radiusY;
					}
				}
				else if (strData[loop].Contains("GradientOrigin:"))
				{
					// Handled like Center: tag and braces are stripped, and a converter exception
					// turns into a false result.
					strData[loop] = strData[loop].Replace("GradientOrigin:{", "").Trim();

					int lastIndex = strData[loop].LastIndexOf("}");
					if ((lastIndex > 0) &&
					    (lastIndex <= strData[loop].Length - 1))
					{
						strData[loop] = strData[loop].Substring(0, lastIndex).Trim();
					}

					PointConverter converter = new PointConverter();
					try
					{
						brush.GradientOrigin = (Point)converter.ConvertFrom(strData[loop]);
					}
					catch (Exception)
					{
						result = false;
					}
				}
				else if (strData[loop].Contains("GradientStops:"))
				{
					// Cutting only at the last brace keeps any inner braces of the stop text
					// intact for GradientStopCollectionConverter.
					strData[loop] = strData[loop].Replace("GradientStops:{", "").Trim();

					int lastIndex = strData[loop].LastIndexOf("}");
					if ((lastIndex > 0) &&
					    (lastIndex <= strData[loop].Length - 1))
					{
						strData[loop] = strData[loop].Substring(0, lastIndex).Trim();
					}

					GradientStopCollectionConverter converter = new GradientStopCollectionConverter();
					try
					{
						brush.GradientStops = (GradientStopCollection)converter.ConvertFrom(strData[loop]);
					}
					catch (Exception)
					{
						result = false;
					}
				}
				else if (!string.IsNullOrEmpty(strData[loop]))
				{
					// Any other non-empty segment, such as text before the first tag, is logged
					// after ReplaceCurlyBrackets and makes the result false.
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, typeof(RadialGradientBrush).Name + "::TryParse () Unable to parse tag '" + strData[loop].ReplaceCurlyBrackets() + "'.");
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Emits C# source rather than building a brush. It appends a field declaration to
		/// declarationCode and a guarded construction block to definitionCode, and that block ends
		/// by assigning the new brush to parentInstanceName. Attribute values are pasted into the
		/// source verbatim, and a bad argument prints an error and returns before either string
		/// changes.
		/// </summary>
		public static void PreprocessorParseBrush
		(
			string parentInstanceName,
			string instanceName,
			ref string declarationCode,
			ref string definitionCode,
			ref string initializationCode,
			string declarationCodeIndent,
			string definitionCodeIndent,
			XmlNode brushNode,
			Dictionary<string, string> namespaceDictionary,
			Dictionary<string, string> resourceDictionary
		)
		{
			// Validate.
			if (string.IsNullOrEmpty(parentInstanceName))
			{
				Console.WriteLine("ERROR: " + typeof(RadialGradientBrush).Name + "::PreprocessorParseBrush (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName))
			{
				Console.WriteLine("ERROR: " + typeof(RadialGradientBrush).Name + "::PreprocessorParseBrush (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (brushNode == null)
			{
				Console.WriteLine("ERROR: " + typeof(RadialGradientBrush).Name + "::PreprocessorParseBrush (): Argument 'brushNode' is null. Skip processing!");
				return;
			}

			// Parse attributes.
			string strAttributeCenter			= ((brushNode.Attributes != null) && (brushNode.Attributes["Center"]		!= null)) ? brushNode.Attributes["Center"].Value		: null;
			// A missing attribute, or a node with no attributes, gives null, and then the matching
			// assignment is not emitted.
			string strAttributeGradientOrigin	= ((brushNode.Attributes != null) && (brushNode.Attributes["GradientOrigin"]!= null)) ? brushNode.Attributes["GradientOrigin"].Value	: null;
			string strAttributeRadiusX			= ((brushNode.Attributes != null) && (brushNode.Attributes["RadiusX"]		!= null)) ? brushNode.Attributes["RadiusX"].Value		: null;
			string strAttributeRadiusY			= ((brushNode.Attributes != null) && (brushNode.Attributes["RadiusY"]		!= null)) ? brushNode.Attributes["RadiusY"].Value		: null;

			// Initialization.
			declarationCode += "\t" + declarationCodeIndent + "public System.Windows.Media.RadialGradientBrush " + instanceName + " = null;\n";
			definitionCode += "\n";
			definitionCode += definitionCodeIndent + "// Initialize RadialGradientBrush '" + instanceName + "' by any number of gradient stops.\n";
			// Only the text before the first dot guards the block. Example: parent
			// "button1.Background" yields "if (button1 != null)", while the final assignment
			// targets button1.Background.
			string[] parentSplitted = parentInstanceName.Split('.');
			definitionCode += definitionCodeIndent + "if (" + parentSplitted[0] + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Media.RadialGradientBrush ();\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";

			if (!string.IsNullOrEmpty(strAttributeCenter))
			{
				// Example: Center="0.5, 0.5" emits "new System.Windows.Point (0.5, 0.5)". The text
				// is not checked here, so a bad value shows up only when the generated code is
				// compiled.
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Center         = new System.Windows.Point (" + strAttributeCenter + ");\n";
			}
			if (!string.IsNullOrEmpty(strAttributeGradientOrigin))
			{
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".GradientOrigin = new System.Windows.Point (" + strAttributeGradientOrigin + ");\n";
			}
			if (!string.IsNullOrEmpty(strAttributeRadiusX))
			{
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RadiusX = " + strAttributeRadiusX + ";\n";
			}
			if (!string.IsNullOrEmpty(strAttributeRadiusY))
			{
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RadiusY = " + strAttributeRadiusY + ";\n";
			}

			// The emitted code sets Name by reflection, and only when the runtime type has a Name
			// property; the value is the instance name itself.
			definitionCode += definitionCodeIndent + "\t\tPropertyInfo piName = " + instanceName + ".GetType ().GetProperty (\"Name\");\n";
			definitionCode += definitionCodeIndent + "\t\tif (piName != null)\n";
			definitionCode += definitionCodeIndent + "\t\t\tpiName.SetValue (" + instanceName + ", \"" + instanceName + "\", null);\n";

			// Stops are accepted both inside a <RadialGradientBrush.GradientStops> wrapper and as
			// direct <GradientStop> children. Any other child node, and any non-GradientStop node
			// inside the wrapper, emits nothing.
			foreach (XmlNode node in brushNode.ChildNodes)
			{
				string name = node.Name;
				switch (name)
				{
					case "RadialGradientBrush.GradientStops":
					{
						definitionCode += definitionCodeIndent + "\t\t" + "// Found node <RadialGradientBrush.GradientStops>.\n";

						foreach (XmlNode gradientStopNode in node.ChildNodes)
						{
							string childName = gradientStopNode.Name;
							switch (childName)
							{
								case "GradientStop":
								{
									definitionCode += definitionCodeIndent + "\t\t" + "// Found node <GradientStop>.\n";
									// AttributeValue with the default "" sends a missing attribute
									// into the error branch below.
									string strAttributeColor = System.Xml.XmlNodeExtensions.AttributeValue(gradientStopNode, "Color", "");
									string strAttributeOffset = System.Xml.XmlNodeExtensions.AttributeValue(gradientStopNode, "Offset", "");
									if ((!string.IsNullOrEmpty(strAttributeColor)) &&
										(!string.IsNullOrEmpty(strAttributeOffset)))
									{
										// Example: Color="Red" Offset="0.5" adds a stop built from
										// ColorConverter.ConvertFromString("Red") and offset 0.5.
										// The color is emitted quoted, while the offset is
										// inserted raw.
										definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".GradientStops.Add(new System.Windows.Media.GradientStop ((Color)System.Windows.Media.ColorConverter.ConvertFromString (\"" + strAttributeColor + "\"), " + strAttributeOffset + "));\n";
									}
									else
									{
										Console.WriteLine("ERROR: " + typeof(RadialGradientBrush).Name + "::PreprocessorParseBrush (): Unable to parse color '" + strAttributeColor + "' or/and offset '" + strAttributeOffset + "' of <GradientStop> node!");
										// A stop lacking a color or an offset is skipped. The
										// error is written both to the console and, as a comment,
										// into the generated code.
										definitionCode += definitionCodeIndent + "\t\t" + "// ERROR: Unable to parse color '" + strAttributeColor + "' or/and offset '" + strAttributeOffset + "' of <GradientStop> node!\n";
									}
								}
								break;
							}
						}
					}
					break;
					case "GradientStop":
					{
						definitionCode += definitionCodeIndent + "\t\t" + "// Found node <GradientStop>.\n";
						string strAttributeColor = System.Xml.XmlNodeExtensions.AttributeValue(node, "Color", "");
						string strAttributeOffset = System.Xml.XmlNodeExtensions.AttributeValue(node, "Offset", "");
						if ((!string.IsNullOrEmpty(strAttributeColor)) &&
							(!string.IsNullOrEmpty(strAttributeOffset)))
						{
							definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".GradientStops.Add(new System.Windows.Media.GradientStop ((Color)System.Windows.Media.ColorConverter.ConvertFromString (\"" + strAttributeColor + "\"), " + strAttributeOffset + "));\n";
						}
						else
						{
							Console.WriteLine("ERROR: " + typeof(RadialGradientBrush).Name + "::PreprocessorParseBrush (): Unable to parse color '" + strAttributeColor + "' or/and offset '" + strAttributeOffset + "' of <GradientStop> node!");
							definitionCode += definitionCodeIndent + "\t\t" + "// ERROR: Unable to parse color '" + strAttributeColor + "' or/and offset '" + strAttributeOffset + "' of <GradientStop> node!\n";
						}
					}
					break;
				}
			}

			// The assignment sits inside both emitted null checks; the next two lines close those
			// two blocks.
			definitionCode += definitionCodeIndent + "\t\t" + parentInstanceName + " = " + instanceName + ";\n";
			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
		}

		public override string ToString()
		{
			// Passes a null format and provider, which selects the default format below.
			return ToString(null, null);
		}

		public override string ToString(IFormatProvider provider)
		{
			return this.ToString(null, provider);
		}

		/// <summary>
		/// Produces the text that TryParse reads back.
		/// </summary>
		public override string ToString(string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty(format))
			{
				// Doubled braces are literal, so the default result is "<type name>:{<fields>"
				// before the extra closing brace is added.
				format = "{0}:{{{1}}}";
			}

			// Doubles use the invariant culture, while Center, GradientOrigin and the stop list
			// use provider. The last "}" is appended after string.Format, so it is added whatever
			// format is passed. With the default format, the formatted text ends with the brace
			// that closes the stop list, and this extra brace closes the outer group, giving
			// "...GradientStops:{...}}".
			return string.Format(provider,
			                     format,
			                     this.GetType().FullName,
			                     "Opacity:" + Opacity.ToString(CultureInfo.InvariantCulture) + " Center:{" + Center.ToString(provider) + "} RadiusX:" + RadiusX.ToString(CultureInfo.InvariantCulture) + " RadiusY:" + RadiusY.ToString(CultureInfo.InvariantCulture) + " GradientOrigin:{" + GradientOrigin.ToString(provider) + "} GradientStops:{" + GradientStops.ToString(provider)) + "}";
		}

		#endregion
	}
}
