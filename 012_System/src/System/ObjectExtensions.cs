using System.Reflection;

namespace System
{
	/// <summary>
	/// Object helpers of the log messages.
	/// </summary>
	public static class ObjectExtensions
	{
		/// <summary>
		/// The name of an object (its public string property 'Name'), to tell it in a message.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name, or null if the object is null or has no name.</returns>
		public static string NameOrNull (this object obj)
		{
			if (obj == null)
				return null;

			PropertyInfo nameProperty = obj.GetType ().GetProperty ("Name", BindingFlags.Public | BindingFlags.Instance, null, typeof (string), Type.EmptyTypes, null);
			string name = (nameProperty != null) ? nameProperty.GetValue (obj, null) as string : null;

			return String.IsNullOrEmpty (name) ? null : name;
		}
	}
}
