/*
 * Holds an affine transform as six matrix values and, through four static methods, turns transform
 * elements read from XML into C# source text that builds and attaches transform objects at run
 * time. On the instance side the values live in the inherited _matrix field. The constructors fill
 * it, the Matrix property reads and writes it directly, and GetMatrix and SetMatrix, handed to the
 * registered property metadata, touch the same field. Each Preprocessor method checks its names
 * and node and parses numeric attributes with the invariant culture. It then appends a guarded
 * block to definitionCode that creates the transform and adds it to the parent when the parent is
 * a TransformGroup. PreprocessorParseRotate emits three transforms, so the parent group gains
 * three children instead of one.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;


namespace System.Windows.Media {

	public sealed class MatrixTransform : Transform {

		#region Private Fields

		/// <summary>
		/// Registered once in the static constructor with identity as its default and GetMatrix and
		/// SetMatrix as its accessors; Value reads through it.
		/// </summary>
		private static readonly DependencyProperty MatrixProperty;

		#endregion Private Fields


		#region Constructors

		public MatrixTransform ()
		{
			// Identity: unit diagonal, no shear and no offset, so a fresh instance leaves points
			// where they are.
			_matrix = new Matrix (1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
		}

		public MatrixTransform (Matrix matrix)
		{
			_matrix.M11 = matrix.M11;
			_matrix.M12 = matrix.M12;
			_matrix.M21 = matrix.M21;
			_matrix.M22 = matrix.M22;
			_matrix.OffsetX = matrix.OffsetX;
			_matrix.OffsetY = matrix.OffsetY;
		}

		/// <summary>
		/// The first four arguments form the linear part, row one m11 and m12, row two m21 and m22,
		/// and the last two the translation; the generated code calls this constructor as (1, 0, 0,
		/// 1, x, y) for pure moves.
		/// </summary>
		public MatrixTransform (double m11, double m12, double m21, double m22, double offsetX, double offsetY)
		{
			_matrix.M11 = m11;
			_matrix.M12 = m12;
			_matrix.M21 = m21;
			_matrix.M22 = m22;
			_matrix.OffsetX = offsetX;
			_matrix.OffsetY = offsetY;
		}

		#endregion Constructors


		#region Static Initialization

		static MatrixTransform ()
		{
			XrwObjectPropertyMetadata matrixMetadata = new XrwObjectPropertyMetadata (
				Matrix.Identity,
				FrameworkPropertyMetadataOptions.AffectsRender,
				null, null, null,
				GetMatrix, SetMatrix);

			MatrixProperty = DependencyProperty.Register ("Matrix", typeof (Matrix), typeof (MatrixTransform), matrixMetadata);
		}

		#endregion Static Initialization


		#region Public Properties

		/// <summary>
		/// Reads and writes _matrix directly, without MatrixProperty or SetValue; a set replaces
		/// all six values at once.
		/// </summary>
		public Matrix Matrix
		{
			get { return _matrix; }
			set { _matrix = value; }
		}

		public override Matrix Value
		{
			// Reads through the property system with MatrixProperty and unboxes the result, unlike
			// the Matrix property, which reads the field.
			get { return (Matrix) GetValue (MatrixProperty); }
		}

		public override bool IsIdentity
		{
			get { return _matrix.IsIdentity; }
		}

		#endregion Public Properties


		#region Property Accessors

		private static object GetMatrix (DependencyObject d)
		{
			// The accessors accept any DependencyObject, so this cast and check turn an owner of
			// another type into an ArgumentException.
			MatrixTransform matrixTransform = d as MatrixTransform;

			if (matrixTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'MatrixTransform'.");
			}

			return matrixTransform._matrix;
		}

		private static void SetMatrix (DependencyObject d, object value)
		{
			MatrixTransform matrixTransform = d as MatrixTransform;

			if (matrixTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'MatrixTransform'.");
			}

			// The check compares exact runtime types, so only a boxed Matrix passes; a null value
			// throws NullReferenceException at GetType before this message is reached.
			if (typeof (Matrix) != value.GetType ())
			{
	    		throw new ArgumentException ("The value to set must be of type 'System.Windows.Media.Matrix'.");
			}

			matrixTransform._matrix = (Matrix) value;
		}

		#endregion Property Accessors


		#region NSXrw Registration

		public static void PreprocessorParseTranslate (string parentInstanceName, string instanceName,
													   ref string declarationCode, ref string definitionCode, ref string initializationCode,
													   string declarationCodeIndent, string definitionCodeIndent,
													   XmlNode transformNode,
													   Dictionary <string, string> namespaceDictionary, Dictionary <string, string> resourceDictionary)
		{
			// Each failed check prints one error line and returns before anything is appended, so
			// definitionCode stays as it was for this element.
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseTranslate (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}

			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseTranslate (): Argument 'instanceName' is null. Skip processing!");
				return;
			}

			if (transformNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseTranslate (): Argument 'transformNode' is null. Skip processing!");
				return;
			}

			// The second argument is the text used when the attribute is absent, so a missing X or
			// Y gives a zero offset on that axis.
			string strX = transformNode.AttributeValue ("X", "0.0");
			string strY = transformNode.AttributeValue ("Y", "0.0");

			double X = 0.0;
			// With the invariant culture, "2.5" parses as two and a half on any machine; a string
			// that fails to parse leaves X at 0, because TryParse writes zero on failure.
			double.TryParse (strX, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out X);
			double Y = 0.0;
			double.TryParse (strY, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out Y);

			// Everything appended is C# text, and parentInstanceName and instanceName are pasted
			// in verbatim, so they must be identifiers the generated code can resolve and declare.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize TranslateTransform '" + instanceName + "'.\n";

			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			// Invariant formatting keeps a period as the decimal separator, because a comma would
			// split one value into two arguments of the generated call; for X="10" and Y="-5" this
			// line reads new System.Windows.Media.MatrixTransform (1, 0, 0, 1, 10, -5).
			definitionCode += definitionCodeIndent + "\tSystem.Windows.Media.MatrixTransform " + instanceName + " = new System.Windows.Media.MatrixTransform (1, 0, 0, 1, " + X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			// A parent that exists but is not a TransformGroup gets nothing; the new transform is
			// created and left unattached.
			definitionCode += definitionCodeIndent + "\t\tif (" + parentInstanceName + " is System.Windows.Media.TransformGroup)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t(" + parentInstanceName + " as System.Windows.Media.TransformGroup).Children.Add (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
		}

		public static void PreprocessorParseScale (string parentInstanceName, string instanceName,
												   ref string declarationCode, ref string definitionCode, ref string initializationCode,
												   string declarationCodeIndent, string definitionCodeIndent,
												   XmlNode transformNode,
												   Dictionary <string, string> namespaceDictionary, Dictionary <string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseScale (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}

			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseScale (): Argument 'instanceName' is null. Skip processing!");
				return;
			}

			if (transformNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseScale (): Argument 'transformNode' is null. Skip processing!");
				return;
			}

			// When an attribute is missing, its scale is taken as 1.0, so that axis is not scaled.
			string strScaleX = transformNode.AttributeValue ("ScaleX", "1.0");
			string strScaleY = transformNode.AttributeValue ("ScaleY", "1.0");

			double ScaleX = 0.0;
			// A value that fails to parse becomes 0, not the 1.0 fallback, because TryParse writes
			// zero on failure; only a missing attribute gets 1.0.
			double.TryParse (strScaleX, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out ScaleX);
			double ScaleY = 0.0;
			double.TryParse (strScaleY, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out ScaleY);

			definitionCode += "\n" + definitionCodeIndent + "// Initialize ScaleTransform '" + instanceName + "'.\n";

			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			// Emits the two-argument ScaleTransform constructor, which scales about the origin;
			// for ScaleX="2" and no ScaleY the call is new System.Windows.Media.ScaleTransform (2,
			// 1).
			definitionCode += definitionCodeIndent + "\tSystem.Windows.Media.ScaleTransform " + instanceName + " = new System.Windows.Media.ScaleTransform (" + ScaleX.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + ScaleY.ToString(System.Globalization.CultureInfo.InvariantCulture) + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\tif (" + parentInstanceName + " is System.Windows.Media.TransformGroup)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t(" + parentInstanceName + " as System.Windows.Media.TransformGroup).Children.Add (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
		}

		public static void PreprocessorParseRotate (string parentInstanceName, string instanceName,
													ref string declarationCode, ref string definitionCode, ref string initializationCode,
													string declarationCodeIndent, string definitionCodeIndent,
													XmlNode transformNode,
													Dictionary <string, string> namespaceDictionary, Dictionary <string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseScale (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}

			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseScale (): Argument 'instanceName' is null. Skip processing!");
				return;
			}

			if (transformNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseScale (): Argument 'transformNode' is null. Skip processing!");
				return;
			}

			// The center falls back to the origin and the angle to zero degrees, which yields an
			// identity rotation.
			string strRotateX = transformNode.AttributeValue ("CenterX", "0.0");
			string strRotateY = transformNode.AttributeValue ("CenterY", "0.0");
			string strAngle = transformNode.AttributeValue ("Angle", "0.0");

			double RotateX = 0.0;
			double.TryParse (strRotateX, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out RotateX);
			double RotateY = 0.0;
			double.TryParse (strRotateY, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out RotateY);
			double Angle = 0.0;
			double.TryParse (strAngle, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out Angle);

			// Degrees to radians: Angle 90 gives Rad = π/2, about 1.5708.
			double Rad = (Math.PI / 180.0) * Angle;

			definitionCode += "\n" + definitionCodeIndent + "// Initialize RotateTransform '" + instanceName + "'.\n";

			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";

			// Translating by minus the center, rotating, then translating back is a rotation about
			// (CenterX, CenterY) when the three are applied in the order they are added; the
			// suffixes _T, _R and _Z keep the three locals apart inside the one generated block.
			definitionCode += definitionCodeIndent + "\tSystem.Windows.Media.MatrixTransform " + instanceName + "_T = new System.Windows.Media.MatrixTransform (1, 0, 0, 1, " + (-RotateX).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + (-RotateY).ToString(System.Globalization.CultureInfo.InvariantCulture) + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + "_T != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\tif (" + parentInstanceName + " is System.Windows.Media.TransformGroup)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t(" + parentInstanceName + " as System.Windows.Media.TransformGroup).Children.Add (" + instanceName + "_T);\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			definitionCode += definitionCodeIndent + "\t}\n";

			// The linear part is (cos, sin, -sin, cos) with zero offset; for Angle 90, Math.Cos
			// returns a tiny nonzero number near 6.1E-17 rather than 0, printed in exponent form
			// that is still a valid C# literal, so the call carries roughly (0, 1, -1, 0, 0, 0).
			definitionCode += definitionCodeIndent + "\tSystem.Windows.Media.MatrixTransform " + instanceName + "_R = new System.Windows.Media.MatrixTransform (" + Math.Cos(Rad).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + Math.Sin(Rad).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + (-Math.Sin(Rad)).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + Math.Cos(Rad).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", 0, 0);\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + "_R != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\tif (" + parentInstanceName + " is System.Windows.Media.TransformGroup)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t(" + parentInstanceName + " as System.Windows.Media.TransformGroup).Children.Add (" + instanceName + "_R);\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			definitionCode += definitionCodeIndent + "\t}\n";

			definitionCode += definitionCodeIndent + "\tSystem.Windows.Media.MatrixTransform " + instanceName + "_Z = new System.Windows.Media.MatrixTransform (1, 0, 0, 1, " + RotateX.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + RotateY.ToString(System.Globalization.CultureInfo.InvariantCulture) + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + "_Z != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\tif (" + parentInstanceName + " is System.Windows.Media.TransformGroup)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t(" + parentInstanceName + " as System.Windows.Media.TransformGroup).Children.Add (" + instanceName + "_Z);\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			definitionCode += definitionCodeIndent + "\t}\n";

			definitionCode += definitionCodeIndent + "}\n";
		}

		public static void PreprocessorParseMatrix (string parentInstanceName, string instanceName,
													ref string declarationCode, ref string definitionCode, ref string initializationCode,
													string declarationCodeIndent, string definitionCodeIndent,
													XmlNode transformNode,
													Dictionary <string, string> namespaceDictionary, Dictionary <string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseMatrix (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}

			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseMatrix (): Argument 'instanceName' is null. Skip processing!");
				return;
			}

			if (transformNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (MatrixTransform).Name + "::PreprocessorParseMatrix (): Argument 'transformNode' is null. Skip processing!");
				return;
			}

			// The fallback text lists the identity as six values.
			string strMatrix = transformNode.AttributeValue ("Matrix", "1,0 0,1 0,0");

			// Normalizing turns any mix of whitespace and comma spacing into single separators
			// before the split; "2, 0\n0, 2" becomes "2, 0 0, 2" and then "2,0 0,2".
			strMatrix = strMatrix.Replace ("\t", " ");
			strMatrix = strMatrix.Replace ("\n", " ");
			strMatrix = strMatrix.Replace ("\r", " ");
			// One Replace pass only shortens long runs, so the loop repeats: three spaces become
			// two, then one.
			while (strMatrix.Contains ("  "))
			{
				strMatrix = strMatrix.Replace ("  ", " ");
			}
			while (strMatrix.Contains (", "))
			{
				strMatrix = strMatrix.Replace (", ", ",");
			}
			
			// Split keeps empty entries, so a leading or trailing space or comma adds an empty
			// string to the count; "1,0 0,1 0,0" gives six entries and "2,0 0,2" gives four.
			string[] values = strMatrix.Split (new char[] {' ', ','});

			// Four entries are the linear part alone and six add the offsets; any other count is
			// logged with the count and the normalized text, and nothing is emitted.
			if (values.Length != 4 && values.Length != 6)
			{
				X11.SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error,
					typeof (MatrixTransform).Name + "::PreprocessorParseMatrix () Unable to initialize matric transform from {0} values: {1}",
					values.Length,
					strMatrix);
				return;
			}

			double M11 = 0.0;
			// Entries are read in the order M11, M12, M21, M22, OffsetX, OffsetY; an empty or
			// unparsable entry becomes 0.
			double.TryParse (values[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out M11);
			double M12 = 0.0;
			double.TryParse (values[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out M12);
			double M21 = 0.0;
			double.TryParse (values[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out M21);
			double M22 = 0.0;
			double.TryParse (values[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out M22);

			// With four entries both offsets stay 0, so "2,0 0,2" emits (2, 0, 0, 2, 0, 0).
			double OffsetX = 0.0;
			double OffsetY = 0.0;
			if (values.Length == 6)
			{
				double.TryParse (values[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out OffsetX);
				double.TryParse (values[5], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out OffsetY);
			}

			definitionCode += "\n" + definitionCodeIndent + "// Initialize MatrixTransform '" + instanceName + "'.\n";

			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\tSystem.Windows.Media.MatrixTransform " + instanceName + " = new System.Windows.Media.MatrixTransform (" + M11.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + M12.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + M21.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + M22.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + OffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + OffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture) +  ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\tif (" + parentInstanceName + " is System.Windows.Media.TransformGroup)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t(" + parentInstanceName + " as System.Windows.Media.TransformGroup).Children.Add (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
		}

		#endregion NSXrw Registration
	}
}
