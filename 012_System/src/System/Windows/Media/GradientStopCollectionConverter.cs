using System;

namespace System.Windows.Media
{
	/// <summary>
	/// Reads a <see cref="GradientStopCollection"/> from the text its ToString writes, with or
	/// without the "System.Windows.Media.GradientStopCollection:{...}" wrapper.
	/// </summary>
	public sealed class GradientStopCollectionConverter : XamlTextConverter
	{
		/// <summary>
		/// Converts the text into a collection of stops.
		/// </summary>
		/// <exception cref="FormatException">A stop of the text cannot be read.</exception>
		protected override object ConvertFromText (string source)
		{
			string text = source.Trim ();
			string prefix = typeof (GradientStopCollection).FullName + ":{";
			if (text.StartsWith (prefix) && text.EndsWith ("}"))
				text = text.Substring (prefix.Length, text.Length - prefix.Length - 1).Trim ();

			GradientStopCollection stops = new GradientStopCollection ();
			if (text.Length == 0 || text == "Empty")
				return stops;

			// Each stop starts with its type name; the count in front of the first is not needed.
			string stopPrefix = typeof (GradientStop).FullName + ":";
			string[] parts = text.Split (new string[] { stopPrefix }, StringSplitOptions.None);
			for (int i = 1; i < parts.Length; i++)
			{
				GradientStop stop;
				if (!GradientStop.TryParse (parts[i], out stop))
					throw new FormatException ("'" + parts[i] + "' is not a valid gradient stop.");
				stops.Add (stop);
			}
			return stops;
		}
	}
}
