using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace XrwXAML
{
	/// <summary>
	/// Converts the attribute strings of XAML to the types of the properties they are set to, at run
	/// time (the code generated from XAML calls it for properties whose type is known only then).
	/// The numbers of XAML are written in the invariant culture ("0.1", ".1").
	/// </summary>
	public static class XamlRuntimeConverter
	{
		/// <summary>
		/// Convert an attribute string to a value type: an enumeration value (by name, case ignored,
		/// "A, B" for flags), or whatever the type converter of the type, a static 'Parse' method or
		/// 'IConvertible' make of it (numbers, 'bool', the WPF structures such as 'Thickness').
		/// </summary>
		/// <param name="value">The attribute string.</param>
		/// <param name="type">The type of the property (a nullable type converts to its underlying type).</param>
		/// <returns>The value, boxed.</returns>
		/// <exception cref="ArgumentException">The string can not be converted to the type.</exception>
		public static object ToValueType (string value, Type type)
		{
			if (type == null)
				throw new ArgumentNullException ("type");

			Type underlyingType = Nullable.GetUnderlyingType (type);
			if (underlyingType != null)
			{
				if (string.IsNullOrEmpty (value) || value.Trim () == "{x:Null}")
					return null;
				type = underlyingType;
			}
			if (value == null)
				throw new ArgumentException ("A null string can not be converted to the value type '" + type.FullName + "'.");

			if (type.IsEnum)
				return Enum.Parse (type, value.Trim (), true);

			object result;
			if (TryConvert (value, type, out result))
				return result;
			throw new ArgumentException ("The string '" + value + "' can not be converted to the value type '" + type.FullName + "'.");
		}

		/// <summary>
		/// Convert an attribute string to a reference type: the string itself where the type takes a
		/// string (a 'string' or 'object' property, such as a content), a solid X11 brush from a colour
		/// name (the background of a panel), otherwise whatever the type
		/// converter of the type, a static 'Parse' method or a constructor taking the string make of
		/// it. "{x:Null}" is null.
		/// </summary>
		/// <param name="value">The attribute string.</param>
		/// <param name="type">The type of the property.</param>
		/// <returns>The object.</returns>
		/// <exception cref="ArgumentException">The string can not be converted to the type.</exception>
		public static object ToObjectType (string value, Type type)
		{
			if (type == null)
				throw new ArgumentNullException ("type");
			if (value == null || value.Trim () == "{x:Null}")
				return null;
			if (type.IsAssignableFrom (typeof (string)))
				return value;
			if (type == typeof (X11.X11BrushInfo))
				return X11.X11BrushInfo.SolidBrushFromColorName (value);

			object result;
			if (TryConvert (value, type, out result))
				return result;

			ConstructorInfo constructor = type.GetConstructor (new Type[] { typeof (string) });
			if (constructor != null)
				return constructor.Invoke (new object[] { value });
			throw new ArgumentException ("The string '" + value + "' can not be converted to the type '" + type.FullName + "'.");
		}

		/// <summary>
		/// Convert a string through the type converter of the type, else through its static
		/// 'Parse (string, IFormatProvider)' or 'Parse (string)', else through 'IConvertible'.
		/// </summary>
		private static bool TryConvert (string value, Type type, out object result)
		{
			TypeConverter converter = TypeDescriptor.GetConverter (type);
			if (converter != null && converter.CanConvertFrom (typeof (string)))
			{
				result = converter.ConvertFrom (null, CultureInfo.InvariantCulture, value);
				return true;
			}

			MethodInfo parse = type.GetMethod ("Parse", BindingFlags.Public | BindingFlags.Static, null,
			                                   new Type[] { typeof (string), typeof (IFormatProvider) }, null);
			if (parse != null && parse.ReturnType == type)
			{
				result = parse.Invoke (null, new object[] { value, CultureInfo.InvariantCulture });
				return true;
			}
			parse = type.GetMethod ("Parse", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof (string) }, null);
			if (parse != null && parse.ReturnType == type)
			{
				result = parse.Invoke (null, new object[] { value });
				return true;
			}

			if (typeof (IConvertible).IsAssignableFrom (type))
			{
				result = Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
				return true;
			}

			result = null;
			return false;
		}
	}
}
