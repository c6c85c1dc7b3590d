using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Input
{
	//
	// Summary:
	//     Encapsulates a collection of System.Windows.Input.CommandBinding objects.
	public sealed class CommandBindingCollection : List<CommandBinding>, ICollection, IList, IEnumerable
	{
		//
		// Summary:
		//     Initializes a new instance of the System.Windows.Input.CommandBindingCollection
		//     class.
		public CommandBindingCollection()
		{
		}
		
		//
		// Summary:
		//     Initializes a new instance of the System.Windows.Input.CommandBindingCollection
		//     class that has a specified System.Collections.IList.
		//
		// Parameters:
		//   commandBindings:
		//     A System.Collections.IList of System.Windows.Input.CommandBindingCollection
		//     objects to initialize with.
		//
		// Exceptions:
		//   System.ArgumentException:
		//     The contents of commandBindings are not of type System.Windows.Input.CommandBinding.
		public CommandBindingCollection(IList commandBindings) {
            // Validation happens while adding, so when a non-CommandBinding element is found the
            // items before it are already in the collection.
            foreach (object o in commandBindings) {
                if (o is CommandBinding) {
                    this.Add(o as CommandBinding);
                }
                else {
                    throw new ArgumentException("The elements must be of type CommandBinding.", "commandBindings");
                }
            }
            
		}

		//
		// Summary:
		//     Gets a value that indicates whether the size is fixed.
		//
		// Returns:
		//     A Boolean value that indicates whether the size is fixed.
		public Boolean IsFixedSize { get { return false; } }
		
		//
		// Summary:
		//     Gets a value that indicates whether the collection is read-only.
		//
		// Returns:
		//     Always false.
		public Boolean IsReadOnly {
			get { return false; }
		}
		
		//
		// Summary:
		//     Gets a value that indicates whether access to the System.Collections.ICollection
		//     and any inheriting types, such as System.Collections.IList for the System.Windows.Input.CommandBindingCollection,
		//     is synchronized.
		//
		// Returns:
		//     Always false. The property is not currently used in any public implementations
		//     of this collection.
		public Boolean IsSynchronized {
			get { return false; }
		}
	}
}
