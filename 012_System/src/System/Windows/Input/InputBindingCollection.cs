using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace System.Windows.Input
{
	/// <summary>
	/// <para lang="en">A collection that stores InputBinding objects.</para>
	/// <para lang="de">Eine Sammlung, welche InputBinding-Objekte speichert.</para>
	/// </summary>
	/// <remarks>
	/// <para lang="en">The InputBindingCollection class represents a collection of InputBinding objects, which describe an input 'Gesture'. A command is specified by an input gesture and an ICommand implementation. An InputBinding can be added to a command by adding it to the InputBindings collection of a UIElement.</para>
	/// <para lang="de">Die InputBindingCollection-Klasse stellt eine Sammlung von InputBinding-Objekten dar, welche eine Eingabe-'Geste' beschreiben. Ein Befehl wird durch das Eingabe-Gestenereignis und die Implementierung von ICommand specifiziert. Ein InputBinding kann einem Befehl zugewiesen werden, indem es der InputBindings-Sammlung eines UIElements hinzugefügt wird.</para>
	/// </remarks>
	public sealed class InputBindingCollection : ObservableCollection<InputBinding>, IList, ICollection, IEnumerable
	{
		/// <summary>
		/// <para lang="en">Initializes a new instance of the InputBindingCollection class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der InputBindingCollection-Klasse.</para>
		/// </summary>
		public InputBindingCollection()
			: base() { }

		/// <summary>
		/// <para lang="en">Initializes a new instance of the InputBindingCollection class based on another InputBindingCollection.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der InputBindingCollection-Klasse basierend auf einer anderen InputBindingCollection.</para>
		/// </summary>
		/// <param name="inputBindings">
		/// <para lang="en">The collection whose elements are copied to the new collection.</para>
		/// <para lang="de">Die Sammlung, deren Elemente in die neue Sammlung kopiert werden.</para>
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// <para lang="en">The values in 'inputBindings' are not of type InputBinding.</para>
		/// <para lang="de">Die Werte in '@inputBindings' sind nicht vom Typ InputBinding.</para>
		/// </exception>
		public InputBindingCollection (IList inputBindings)
		{
			// Elements are added one by one through Add, so each one raises the collection's
			// change notification. A non-InputBinding element throws partway through, and the
			// elements before it stay in the half-built collection. A null list throws before
			// anything is added.
			foreach (Object o in inputBindings)
			{
				if (o is InputBinding)
					this.Add ((InputBinding)o);
				else
					throw new ArgumentException ("The elements must be of type InputBinding.", "inputBindings");
			}
		}


		/// <summary>
		/// <para lang="en">Gets or sets a value indicating whether the collection has a fixed size.</para>
		/// <para lang="de">Ruft einen Wert ab, welche angibt ob die Sammlung eine festgelegte Größe hat.</para>
		/// </summary>
		public bool IsFixedSize
		{
			// Hides the IList member with a constant, because the list can always grow and shrink.
			get { return false; }
		}

		/// <summary>
		/// <para lang="en">Gets or sets a value indicating whether the collection is read-only.</para>
		/// <para lang="de">Ruft einen Wert ab, welche anzeigt ob die Sammlung Read-Only ist.</para>
		/// </summary>
		public bool IsReadOnly
		{
			// Always writable; nothing here blocks Add or Remove.
			get { return false; }
		}

		/// <summary>
		/// <para lang="en">Gets a value indicating whether access to the collection is synchronized.</para>
		/// <para lang="de">Ruft einen Wert ab, welcher angibt, ob der Zugriff auf die Sammlung synchronisiert ist.</para>
		/// </summary>
		public bool IsSynchronized
		{
			// No locking is done here, so callers on several threads must synchronise access
			// themselves.
			get { return false; }
		}
	}
}
