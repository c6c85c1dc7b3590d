using System;
using System.Windows;

namespace System.Windows.Controls
{
	/// <summary>
	/// The place in the template of an items control where the items panel goes.
	/// </summary>
	public class ItemsPresenter : FrameworkElement
	{
		private static DependencyObjectType _dType;

		static ItemsPresenter ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (ItemsPresenter));
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		/// <summary>Gets the items control whose template holds this presenter, or null.</summary>
		public ItemsControl Owner
		{
			get { return TemplatedParent as ItemsControl; }
		}
	}
}
