using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// The shell under a XAML window or popup: its title, size, content, and showing and closing it.
	/// </summary>
	public interface XrwIWindowForXaml : XrwIObjectForXaml
	{
		/// <summary>The title the window manager shows.</summary>
		string Title { get; set; }

		/// <summary>Tell the window manager the smallest size of the window.</summary>
		/// <param name="minimumSize">The minimum size.</param>
		void SetMinimumSize (System.Drawing.Size minimumSize);

		/// <summary>Give the window a size.</summary>
		/// <param name="assignedSize">The size.</param>
		void SetAssignedSize (System.Drawing.Size assignedSize);

		/// <summary>Add the content.</summary>
		/// <param name="childWrapper">The content (a XAML element or an Xrw object).</param>
		void AddChild (XrwICompositeChildWrapper childWrapper);

		/// <summary>Lay out and show the window.</summary>
		void Show ();

		/// <summary>Close the window (as the window manager's close button does).</summary>
		void Close ();
	}
}
