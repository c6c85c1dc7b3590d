using System;
using System.Windows;

namespace System.Windows.Controls.Primitives
{
	/// <summary>
	/// Base of the menus: an items control whose items are menu items.
	/// </summary>
	public abstract class MenuBase : ItemsControl
	{
		private static DependencyObjectType _dType;

		static MenuBase ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (MenuBase));
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}
	}
}
