namespace System.Windows
{
    /// <summary>This is an abstract base class for objects that have a Freezable state.</summary>
	public abstract class Freezable : DependencyObject
	{
		private bool _canFreeze = true;
		private bool _isFrozen = false;

		/// <summary>New Freezable</summary>
		protected Freezable ()
        {
        }

		/// <summary>Occurs when the Freezable is frozen.</summary>
		public event EventHandler Changed;

		/// <summary>Returns whether the Freezable can be made unmodifiable.</summary>
		public bool CanFreeze
        {
			get
            {
				return _canFreeze;
			}
		}

		/// <summary>Returns whether the Freezable is frozen.</summary>
		public bool IsFrozen
        {
            get
            {
				return _isFrozen;
			}
		}

		/// <summary>Ensures that the Freezable is frozen and can no longer be changed.</summary>
		internal bool Freeze(bool isChecking)
		{
			return Freeze(this, isChecking);
		}
		
		/// <summary>Tries to make the Freezable immutable.</summary>
		/// <param name="freezable">The freezable to freeze.</param>
		/// <param name="isChecking">Whether to just verify if freezable can be frozen.</param>
		/// <returns>Whether the freezable was made frozen.</returns>
		protected internal static bool Freeze(Freezable freezable, bool isChecking)
		{
			// Early Error Checking Block
			{
				// A non-freezable instance throws even in checking mode, so the isChecking path
				// can only return true; a null freezable throws here before the later null checks
				// are reached.
				if (!freezable.CanFreeze)
				{
					// If the object says it cannot become immutable, then there
					// is no point in trying to make it immutable.
					throw new InvalidOperationException("The System.Windows.Freezable instance cannot be made unmodifiable.");
				}
				if (isChecking)
				{
					return freezable != null ? freezable.CanFreeze : false;
				}
			}
			
			// Set Modifyable to False/Freezed
			if (freezable != null && freezable.CanFreeze && !freezable.IsFrozen)
			{
				freezable._isFrozen = true;

				// Fire NotifyChanged event
				freezable.FireChanged ();
				return true;
			}
			
			return false;
		}
		
		internal void FireChanged ()
		{
			EventHandler ev = Changed;
			if (ev != null)
			{
				ev (this, EventArgs.Empty);
			}
		}
		
		protected virtual void OnChanged ()
		{
		}
	}
}
