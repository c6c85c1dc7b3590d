using System;
using System.Collections.Generic;
using System.Windows;

namespace X11
{
	/// <summary>
	/// The recorded drawing of one visual: the shader instructions in the visual's coordinates,
	/// and where the visual lies in its window (its bounds in the parent's coordinates, plus the
	/// offsets of the parents). A recording ends with <see cref="Close"/>; the next recording
	/// (<see cref="ShaderTree.GetOrAddPipe"/>) starts empty.
	/// </summary>
	public class ShaderPipe
	{
		#region Fields

		private readonly List<IShaderInstruction> _instructions = new List<IShaderInstruction> ();
		private bool _closed;
		/// <summary>The content bounds of the closed recording, once measured.</summary>
		private Rect? _contentBounds;

		#endregion Fields

		#region Construction

		/// <summary>Create an empty pipe; <see cref="ShaderTree.GetOrAddPipe"/> does.</summary>
		internal ShaderPipe ()
		{
			Bounds = Rect.Empty;
		}

		#endregion Construction

		#region Properties

		/// <summary>The instructions, played in order; the coordinates are the visual's own.</summary>
		public IList<IShaderInstruction> Instructions { get { return _instructions; } }

		/// <summary>The area of the visual in its parent's coordinates (visual offset and render size); empty if not set.</summary>
		public Rect Bounds { get; set; }

		/// <summary>The sum of the visual offsets of the visual's parents, the origin of <see cref="Bounds"/> in the window.</summary>
		public Vector AggregatedParentOffset { get; set; }

		/// <summary>
		/// The area the instructions draw on, in the visual's coordinates (whole pixels), or
		/// <see cref="Rect.Empty"/> if they draw nothing.
		/// </summary>
		public Rect ContentBounds
		{
			get
			{
				if (_contentBounds.HasValue)
					return _contentBounds.Value;

				IntPtr surface = CairoLib.cairo_recording_surface_create (CairoLib.CairoContent.ColorAlpha, IntPtr.Zero);
				CairoGraphics graphics = new CairoGraphics (surface, IntPtr.Zero);
				PlayInstructions (graphics);
				double x, y, width, height;
				CairoLib.cairo_recording_surface_ink_extents (surface, out x, out y, out width, out height);
				graphics.Cleanup ();

				Rect bounds = (width > 0 && height > 0) ? new Rect (x, y, width, height) : Rect.Empty;
				// While the recording goes on the instructions may change, so only a closed pipe keeps the result.
				if (_closed)
					_contentBounds = bounds;
				return bounds;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>Start a new recording: if the last one is closed, drop its instructions.</summary>
		internal void Open ()
		{
			if (!_closed)
				return;

			_instructions.Clear ();
			_contentBounds = null;
			_closed = false;
		}

		/// <summary>End the recording; the instructions stay to be played until the next recording starts.</summary>
		public void Close ()
		{
			_closed = true;
			_contentBounds = null;
		}

		/// <summary>
		/// Play the instructions onto a graphics whose origin is the window's: moved to the visual's
		/// place, starting with no path and cairo's default source and line width. Source, line
		/// width and transformation of the graphics are the same afterwards.
		/// </summary>
		/// <param name="graphics">The graphics to draw on.</param>
		public void Play (IGraphics graphics)
		{
			IntPtr cr = graphics.Context;
			CairoLib.cairo_save (cr);
			CairoLib.cairo_translate (cr, AggregatedParentOffset.X + (Bounds.IsEmpty ? 0 : Bounds.X),
			                          AggregatedParentOffset.Y + (Bounds.IsEmpty ? 0 : Bounds.Y));
			PlayInstructions (graphics);
			CairoLib.cairo_restore (cr);
		}

		/// <summary>Play the instructions in the graphics' current coordinates, starting with no path.</summary>
		private void PlayInstructions (IGraphics graphics)
		{
			// The path is no part of the saved state: a path left open by another pipe is dropped.
			CairoLib.cairo_new_path (graphics.Context);
			foreach (IShaderInstruction instruction in _instructions)
				instruction.Play (graphics);
		}

		#endregion Methods
	}
}
