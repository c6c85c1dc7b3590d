using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace X11
{
	/// <summary>
	/// The shader pipes of the visuals: while a visual renders, it records its drawing into its
	/// pipe (through a DrawingContext); a window that is exposed plays the pipes of its visuals.
	/// A visual has one pipe; the pipe goes when the visual goes.
	/// </summary>
	public class ShaderTree
	{
		#region Fields

		private static readonly ShaderTree _currentTree = new ShaderTree ();

		/// <summary>The pipes by their visual (compared by reference; a dropped visual does not keep its pipe alive).</summary>
		private readonly ConditionalWeakTable<Visual, ShaderPipe> _pipes = new ConditionalWeakTable<Visual, ShaderPipe> ();

		#endregion Fields

		#region Properties

		/// <summary>The tree that the visuals of the application record into and the windows play from.</summary>
		public static ShaderTree CurrentTree { get { return _currentTree; } }

		#endregion Properties

		#region Methods

		/// <summary>Find the pipe of a visual.</summary>
		/// <param name="visual">The visual.</param>
		/// <returns>The pipe, or null if the visual has not recorded into this tree yet.</returns>
		public ShaderPipe FindPipe (Visual visual)
		{
			ShaderPipe pipe;
			return _pipes.TryGetValue (visual, out pipe) ? pipe : null;
		}

		/// <summary>
		/// Get the pipe a visual records into, created on first use. A pipe closed after its last
		/// recording is emptied, so the new recording replaces the last one.
		/// </summary>
		/// <param name="parent">The visual parent (or items host) the visual is drawn in. The pipe
		/// is found by the visual alone: it is played wherever its visual hangs.</param>
		/// <param name="visual">The visual.</param>
		/// <returns>The pipe, open for recording.</returns>
		public ShaderPipe GetOrAddPipe (DependencyObject parent, Visual visual)
		{
			ShaderPipe pipe = _pipes.GetValue (visual, key => new ShaderPipe ());
			pipe.Open ();
			return pipe;
		}

		#endregion Methods
	}
}
