using System;
using System.Windows;

namespace System.Windows.Controls.Primitives
{
	/// <summary>
	/// A bar of items at the bottom of a window; its items are separated by <see cref="SEPARATOR"/>.
	/// </summary>
	public class StatusBar : ItemsControl
	{
		private static DependencyObjectType _dType;

		static StatusBar ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (StatusBar));
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		/// <summary>Gets a new separator item (a separator menu item drawn as a line).</summary>
		public static FrameworkElement SEPARATOR
		{
			get { return MenuItem.SEPARATOR; }
		}
	}
}
