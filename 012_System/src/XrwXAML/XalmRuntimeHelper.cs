using System.Collections.Generic;
using System.Windows;

namespace XrwXAML
{
	/// <summary>
	/// What the code generated from XAML needs at run time besides the conversions: resource lookup.
	/// </summary>
	public static class XalmRuntimeHelper
	{
		/// <summary>
		/// Find a resource (a '{StaticResource ...}' of the XAML): in the resources of the start
		/// element and of its ancestors, then in the application's resources and default resources.
		/// </summary>
		/// <param name="key">The resource key.</param>
		/// <param name="start">The element the lookup starts at; null to look in the application's resources only.</param>
		/// <returns>The resource, null if there is none with that key.</returns>
		public static object FindResource (object key, FrameworkElement start)
		{
			if (key == null)
				return null;
			if (start != null)
				return start.TryFindResource (key);

			Application application = Application.Current;
			if (application == null)
				return null;
			foreach (KeyValuePair<object, object> resource in application.Resources)
			{
				if (resource.Key.Equals (key))
					return resource.Value;
			}
			foreach (KeyValuePair<object, object> resource in application.DefaultResources)
			{
				if (resource.Key.Equals (key))
					return resource.Value;
			}
			return null;
		}
	}
}
