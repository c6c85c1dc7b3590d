using System;

namespace System.Windows
{
	/// <summary>
	/// A template that shows a piece of content: it builds the visual tree of the content into a
	/// container, from its element factory or, in a derived template, from the content itself.
	/// </summary>
	public class DataTemplate : FrameworkTemplate
	{
		/// <summary>
		/// Initializes an empty data template.
		/// </summary>
		public DataTemplate ()
		{
		}

		/// <summary>
		/// Gets or sets whether the template builds its visual tree itself (by
		/// <see cref="BuildVisualTree"/>) instead of from its element factory.
		/// </summary>
		internal bool CanBuildVisualTree
		{
			get;
			set;
		}

		/// <summary>
		/// Builds the visual tree into a container: an element of the type of the template's
		/// element factory becomes the container's template child.
		/// </summary>
		/// <param name="container">The element that shows the content.</param>
		/// <returns>True if a visual tree was built.</returns>
		internal virtual bool BuildVisualTree (FrameworkElement container)
		{
			if (container == null || VisualTree == null)
				return false;

			UIElement root = Activator.CreateInstance (VisualTree.Type) as UIElement;
			if (root == null)
				return false;

			StyleHelper.AddCustomTemplateRoot (container, root);
			return true;
		}
	}
}
