using System;
using System.Windows;

namespace System.Windows.Controls
{
	/// <summary>
	/// A decorator on an Xrw frame that draws its single child scaled to the room the viewbox is
	/// given, as <see cref="Stretch"/> says (figures scale; widgets take the scaled size).
	/// </summary>
	public class Viewbox : Decorator
	{
		private static DependencyObjectType _dType;

		static Viewbox ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (Viewbox));
		}

		/// <summary>
		/// Initializes a new instance of the Viewbox class; at least one window must exist, the
		/// viewbox's frame is created in the most recently created one.
		/// </summary>
		public Viewbox () : base (RecentlyCreatedWindow, "")
		{
			UnderlayingFrame.ScalesChild = true;
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		/// <summary>
		/// How the child is sized within the viewbox (see <see cref="Xrw.XrwFrame.Stretch"/>).
		/// </summary>
		public System.Windows.Media.Stretch Stretch
		{
			get { return UnderlayingFrame.Stretch; }
			set { UnderlayingFrame.Stretch = value; }
		}
	}
}
