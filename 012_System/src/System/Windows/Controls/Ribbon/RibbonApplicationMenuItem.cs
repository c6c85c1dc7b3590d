using System;
using System.Windows;

namespace System.Windows.Controls.Ribbon
{
	/// <summary>
	/// An item of the application menu of a ribbon.
	/// </summary>
	public class RibbonApplicationMenuItem : RibbonMenuItem
	{
		private static DependencyObjectType _dType;

		static RibbonApplicationMenuItem ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (RibbonApplicationMenuItem));
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}
	}
}
