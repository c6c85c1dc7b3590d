using System;
using System.Windows;

namespace System.Windows.Controls.Primitives
{
	/// <summary>
	/// Base of the controls that show a document; templates find the document controls in its
	/// namespace.
	/// </summary>
	public abstract class DocumentViewerBase : Control
	{
	}
}
