using System;
using System.Collections.Generic;

namespace System.Windows
{
	/// <summary>Metadata about a DependencyObject's class.
	/// This class provides information similar to System.Type.  However, because
	/// the system supports insertion of nodes in the DependencyObject class hierarchy,
	/// and information about the 'original' class node is sometimes necessary, we
	/// need a way to represent a CLR type that may or may not include such inserted nodes.
	/// </summary>
	public class DependencyObjectType
	{
		private DependencyObjectType()
		{
		}

		private DependencyObjectType(Type clrType, DependencyObjectType baseType)
		{
			_clrType = clrType;
			_baseType = baseType;
			// Ids come from a static counter, so they depend on the order in which types are first
			// registered and are unique within a process.
			_id = _count++;
		}

		/// <summary>Create a new DependencyObjectType from Type.</summary>
		/// <param name="clrType">Type to base on.</param>
		/// <returns>The new DependencyObjectType.</returns>
		public static DependencyObjectType FromClrType(Type clrType)
		{
			if (clrType == null)
			{
				throw new ArgumentNullException("clrType");
			}
			if (!typeof(DependencyObject).IsAssignableFrom(clrType))
			{
				throw new ArgumentException("DependencyObjectType not support for system type'" + clrType.Name + "'.");
			}

			DependencyObjectType doType;
			// The lock serialises the shared dictionary and the counter, so one Type never gets
			// two instances or duplicate ids.
			lock (DependencyObjectType._lock)
			{
				doType = FromClrTypeRecursive(clrType);
			}
			return doType;
		}

		/// <summary>Integer ID for the DependencyObject class.
		/// These id's are created at DependencyObject class instantiation time and are
		/// guaranteed to be unique as well as consistent throughout the running of the
		/// application.  This will likely not be the same from one execution of the
		/// application to the next.</summary>
		public int Id
		{
			get
			{
				return _id;
			}
		}

		/// <summary>The CLR Type corresponding to this DependencyObjectType.</summary>
		public Type SystemType
		{
			get
			{
				return _clrType;
			}
		}

		/// <summary>Type name.</summary>
		public string Name
		{
			get
			{
				return _clrType.Name;
			}
		}

		/// <summary>
		/// Walks up the CLR base chain until DependencyObject and registers every missing ancestor
		/// first. The caller has already checked that clrType derives from DependencyObject, so the
		/// walk always ends at the root.
		/// </summary>
		private static DependencyObjectType FromClrTypeRecursive(Type clrType)
		{
			DependencyObjectType doType;
			if (!_dependencyObjectTypeDictionary.TryGetValue(clrType, out doType))
			{
				DependencyObjectType baseType = null;
				// DependencyObject is the root.  It is the only one without a BaseType.
				if (clrType != typeof(DependencyObject))
				{
					baseType = FromClrTypeRecursive( clrType.BaseType );
				}
				doType = new DependencyObjectType(clrType, baseType);
				_dependencyObjectTypeDictionary[clrType] = doType;
			}
			return doType;
		}

		/// <summary>Returns whether the DependencyObject class is a subclass of the
		/// input class.</summary>
		/// <param name="dependencyObjectType">Node to check.</param>
		/// <returns>Whether the class is a subclass of the input class.</returns>
		public bool IsSubclassOf(DependencyObjectType dependencyObjectType)
		{
			if (dependencyObjectType != null)
			{
				// Only strict ancestors are checked: a type is never a subclass of itself.
				for (DependencyObjectType baseType = this._baseType; baseType != null; baseType = baseType._baseType)
				{
					if (baseType.Id == dependencyObjectType.Id)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>Hash code.</summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode()
		{
			// The hash equals the unique id; Equals is not overridden, so equality stays by
			// reference.
			return _id;
		}
		
		private Type _clrType;
		private DependencyObjectType _baseType;
		private int _id;
		private static int _count = 0;
		private static Dictionary<Type, DependencyObjectType> _dependencyObjectTypeDictionary = new Dictionary<Type, DependencyObjectType>();
		private static object _lock = new object();
	}
}
