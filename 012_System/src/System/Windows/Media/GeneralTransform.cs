/*
 * Defines the abstract base for 2D transforms that keep their state in one Matrix, and converts
 * that matrix to and from text. ToString writes the concrete type's full name followed by the six
 * matrix fields in braces, with invariant-culture numbers. TryParse reads that same shape back. It
 * picks the concrete class from the name prefix, strips the braces, splits the body into key:value
 * tags and stores the parsed Matrix in the new instance's _matrix. Derived classes supply the
 * geometric operations, while GetHashCode and ToString read only _matrix.
 */
using System;
using System.Diagnostics;
using System.Windows.Media.Animation;
using X11;

namespace System.Windows.Media
{
	public abstract class GeneralTransform : Animatable, IFormattable
	{
		#region Variables
		/// <summary>
		/// Holds the transform's state. TryParse assigns it directly on the instance it creates,
		/// and GetHashCode and ToString read nothing else.
		/// </summary>
		protected Matrix _matrix;
		#endregion

		#region Methods
		public abstract void RotateRadiants (double angle);
		public abstract void Rotate (double angle);
		public abstract void RotateRadiantsPrepend (double angle);
		public abstract void RotatePrepend (double angle);
		public abstract void Scale (double scaleX, double scaleY);
		public abstract void ScalePrepend (double scaleX, double scaleY);
		public abstract void Translate (double offsetX, double offsetY);
		public abstract void TranslatePrepend (double offsetX, double offsetY);
		public abstract Rect TransformBounds (Rect rect);
		public abstract Point TransformPoint (Point point);
		public abstract void TransformPoints (Point[] points);
		public abstract Rect TransformRectangle (Rect rectangle);
		public abstract Size TransformSize (Size size);
		public abstract Vector TransformVector (Vector vector);
		public abstract double RotationAngleRadiants ();
		public abstract double RotationAngle ();
		public abstract GeneralTransform Inverse { get; }
		public abstract GeneralTransform Clone ();
		public abstract bool TryTransform (Point inPoint, out Point result);
		#endregion

		#region Constructors and Destructors
		protected GeneralTransform ()
		{ }
		#endregion
		
		#region Methods
		/// <summary>
		/// Returns true only when a MatrixTransform, ScaleTransform or TranslateTransform prefix
		/// was recognised and every tag parsed. When some tags fail, the out value is still set and
		/// holds the partly filled matrix. Null or empty input returns false, but an unrecognised
		/// prefix throws NotImplementedException instead of returning false.
		/// </summary>
		public static bool TryParse(string strTransform, out GeneralTransform transform)
		{
			transform = null;
			
			if (string.IsNullOrEmpty(strTransform))
				return false;
			
			bool success = true;
			
			if (strTransform.StartsWith(typeof(MatrixTransform).FullName))
			{
				// Removes the 'FullName:{' head, then keeps only the text before the last closing
				// brace, so anything after that brace is dropped. With no brace (index -1), or a
				// brace at index 0, the text stays as it is.
				strTransform = strTransform.Replace($"{typeof(MatrixTransform).FullName}:{{", "").Trim();
				var iIndex = strTransform.LastIndexOf("}");
				
				if (iIndex > 0 && iIndex <= strTransform.Length - 1)
					strTransform = strTransform.Substring(0, iIndex).Trim();
				
				transform = new MatrixTransform();
			}
			else if (strTransform.StartsWith(typeof(ScaleTransform).FullName))
			{
				strTransform = strTransform.Replace($"{typeof(ScaleTransform).FullName}:{{", "").Trim();
				
				var iIndex = strTransform.LastIndexOf("}");
				
				if (iIndex > 0 && iIndex <= strTransform.Length - 1)
					strTransform = strTransform.Substring(0, iIndex).Trim();
				
				transform = new ScaleTransform();
			}
			else if (strTransform.StartsWith(typeof(TranslateTransform).FullName))
			{
				strTransform = strTransform.Replace($"{typeof(TranslateTransform).FullName}:{{", "").Trim();
				
				var iIndex = strTransform.LastIndexOf("}");
				if (iIndex > 0 && iIndex <= strTransform.Length - 1)
					strTransform = strTransform.Substring(0, iIndex).Trim();
				
				transform = new TranslateTransform();
			}
			else if (strTransform.StartsWith(typeof(TransformGroup).FullName))
			{
				// For TransformGroup no instance is created, so transform stays null and the
				// method returns false further down, also for "Empty".
				strTransform = strTransform.Replace($"{typeof(TransformGroup).FullName}:{{", "").Trim();
				
				var iIndex = strTransform.LastIndexOf("}");
				if (iIndex > 0 && iIndex <= strTransform.Length - 1)
					strTransform = strTransform.Substring(0, iIndex).Trim();
			}
			else
			{
				throw new NotImplementedException($"Unable to recognize transform implementation class for '{strTransform.ReplaceCurlyBrackets()}'.");
			}
			
			// A body of exactly Empty returns before any tag is read, so _matrix is never assigned
			// for that input.
			if (!string.IsNullOrEmpty(strTransform) && strTransform.Equals("Empty"))
				return success && transform != null;
			
			// Putting a degree sign before each known key gives Split a separator. For example
			// 'M11:2 M12:0 M21:0 M22:3 OffsetX:5 OffsetY:0' becomes '°M11:2 °M12:0 ...', which
			// splits into an empty first tag followed by six 'Key:value ' tags.
			strTransform = strTransform.Replace("M11:", "°M11:");
			strTransform = strTransform.Replace("M12:", "°M12:");
			strTransform = strTransform.Replace("M21:", "°M21:");
			strTransform = strTransform.Replace("M22:", "°M22:");
			strTransform = strTransform.Replace("OffsetX:", "°OffsetX:");
			strTransform = strTransform.Replace("OffsetY:", "°OffsetY:");
			
			// Keys that never appear keep whatever new Matrix() gives them. A key given twice
			// takes its later successfully parsed value.
			var m = new Matrix();
			string[] tags = strTransform.Split('°');
			for (int i = 0; i < tags.Length; i++)
			{
				// Each tag is matched by the key it contains, in this order, and the key is
				// removed before the rest is parsed. Parsing uses NumberStyles.Any with invariant
				// culture, so a dot is the decimal separator whatever the current culture. A
				// failed parse makes the result false, but the loop goes on with the later tags.
				if (tags[i].Contains("M11:"))
				{
					tags[i] = tags[i].Replace("M11:", "").Trim();
					double value = 0;
					if (!double.TryParse(tags[i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
					{
						success = false;
					}
					else
					{
						m.M11 = value;
					}
				}
				else if (tags[i].Contains("M12:"))
				{
					tags[i] = tags[i].Replace("M12:", "").Trim();
					double value = 0;
					if (!double.TryParse(tags[i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
					{
						success = false;
					}
					else
					{
						m.M12 = value;
					}
				}
				else if (tags[i].Contains("M21:"))
				{
					tags[i] = tags[i].Replace("M21:", "").Trim();
					double value = 0;
					if (!double.TryParse(tags[i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
					{
						success = false;
					}
					else
					{
						m.M21 = value;
					}
				}
				else if (tags[i].Contains("M22:"))
				{
					tags[i] = tags[i].Replace("M22:", "").Trim();
					double value = 0;
					if (!double.TryParse(tags[i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
					{
						success = false;
					}
					else
					{
						m.M22 = value;
					}
				}
				else if (tags[i].Contains("OffsetX:"))
				{
					tags[i] = tags[i].Replace("OffsetX:", "").Trim();
					double value = 0;
					if (!double.TryParse(tags[i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
					{
						success = false;
					}
					else
					{
						m.OffsetX = value;
					}
				}
				else if (tags[i].Contains("OffsetY:"))
				{
					tags[i] = tags[i].Replace("OffsetY:", "").Trim();
					double value = 0;
					if (!double.TryParse(tags[i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
					{
						success = false;
					}
					else
					{
						m.OffsetY = value;
					}
				}
				else if (!string.IsNullOrEmpty(tags[i]))
				{
					// Reached only for non-empty text that holds no known key; the empty first tag
					// produced by Split is skipped by the condition above.
					SimpleLog.LogLine(TraceEventType.Warning, "GeneralTransform::TryParse () Unable to parse tag '" + tags[i].ReplaceCurlyBrackets() + "'.");
					success = false;
				}
			}
			
			// Tags from a TransformGroup body have been parsed and logged above, but they are
			// discarded here.
			if (transform == null)
				return false;
			
			transform._matrix = m;
			
			return success;
		}
		
		public GeneralTransform CloneCurrentValue()
		{
			throw new NotImplementedException();
		}
		
		protected virtual Freezable CreateInstanceCore()
		{
			throw new NotImplementedException();
		}
		
		/// <summary>
		/// The hash depends only on _matrix, not on the concrete transform type.
		/// </summary>
		public override int GetHashCode()
		{
			return _matrix.GetHashCode();
		}
		
		public override string ToString()
		{
			return ToString(null, null);
		}
		
		public string ToString(IFormatProvider provider)
		{
			return ToString(null, provider);
		}
		
		/// <summary>
		/// With no format, this writes e.g. 'System.Windows.Media.ScaleTransform:{M11:2 M12:0 M21:0
		/// M22:3 OffsetX:0 OffsetY:0}', which is the shape TryParse reads back. A caller's format
		/// replaces the whole layout and receives the type name as {0} and the six fields as {1} to
		/// {6}. The numbers are always invariant-culture text, so the provider affects only the
		/// composite formatting.
		/// </summary>
		public string ToString(string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty(format))
				format = "{0}:{{M11:{1} M12:{2} M21:{3} M22:{4} OffsetX:{5} OffsetY:{6}}}";
			
			return string.Format(provider, format,
			                     GetType().FullName,
			                     _matrix.M11.ToString(System.Globalization.CultureInfo.InvariantCulture),
			                     _matrix.M12.ToString(System.Globalization.CultureInfo.InvariantCulture),
			                     _matrix.M21.ToString(System.Globalization.CultureInfo.InvariantCulture),
			                     _matrix.M22.ToString(System.Globalization.CultureInfo.InvariantCulture),
			                     _matrix.OffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
			                     _matrix.OffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		#endregion
	}
}
