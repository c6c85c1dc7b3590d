using System;
using System.Windows.Threading;

namespace System.Windows
{
	/// <summary>
	/// The base of the templates that build the visual tree of an element: either a tree of
	/// element factories (<see cref="VisualTree"/>) or XAML content (<see cref="Template"/>).
	/// Sealed when first applied; from then on it can no longer be changed.
	/// </summary>
	public abstract class FrameworkTemplate : DispatcherObject
	{
		private bool _sealed;
		private FrameworkElementFactory _visualTree;
		private TemplateContent _template;

		/// <summary>
		/// Initializes an empty, unsealed template.
		/// </summary>
		protected FrameworkTemplate ()
		{
		}

		/// <summary>
		/// Gets whether the template is sealed.
		/// </summary>
		public bool IsSealed
		{
			get { return _sealed; }
		}

		/// <summary>
		/// Gets or sets the root of the element factories that build the visual tree.
		/// </summary>
		public FrameworkElementFactory VisualTree
		{
			get { return _visualTree; }
			set
			{
				VerifyAccess ();
				CheckSealed ();
				_visualTree = value;
			}
		}

		/// <summary>
		/// Gets or sets the XAML content that builds the visual tree.
		/// </summary>
		public TemplateContent Template
		{
			get { return _template; }
			set
			{
				VerifyAccess ();
				CheckSealed ();
				_template = value;
			}
		}

		/// <summary>
		/// Seals the template: from now on VisualTree and Template can no longer be set.
		/// </summary>
		public void Seal ()
		{
			VerifyAccess ();
			_sealed = true;
		}

		/// <summary>
		/// Builds the template's visual tree into an element (see <see cref="StyleHelper.ApplyTemplateContent"/>).
		/// </summary>
		/// <param name="container">The element whose template this is.</param>
		/// <returns>True if a visual tree was built.</returns>
		internal bool ApplyTemplateContent (FrameworkElement container)
		{
			return StyleHelper.ApplyTemplateContent (container, this);
		}

		/// <summary>
		/// Throws if the template is sealed.
		/// </summary>
		/// <exception cref="InvalidOperationException">The template is sealed.</exception>
		protected void CheckSealed ()
		{
			if (_sealed)
				throw new InvalidOperationException ("Cannot change instance values after instance '" + GetType ().Name + "' has been sealed.");
		}
	}
}
