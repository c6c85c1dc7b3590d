using System;
using System.Collections.Generic;


namespace System.Windows
	{
	/// <summary>Provides static methods for traversing the logical tree.</summary>
	public static class LogicalTreeHelper
		{
		#region -  Helper Class  -

		/// <summary>Represents a registered entry of the logical tree.</summary>
		public class LogicalTreeNode
			{
			#region -  Public Fields  -

			/// <summary>The name of the parent element.</summary>
			public string			ParentName		= null;

			/// <summary>The registered element.</summary>
			public DependencyObject	ElementInstance	= null;

			/// <summary>The name of the registered element.</summary>
			public string			ElementName		= null;

			#endregion


			#region -  Construction  -

			/// <summary>Creates a new instance of the <see cref="LogicalTreeNode">LogicalTreeNode</see> class.</summary>
			public LogicalTreeNode(string parentName, DependencyObject elementInstance, string elementName)
				{
				ParentName			= parentName;
				ElementInstance		= elementInstance;
				ElementName			= elementName;
				}

			#endregion
			}

		#endregion


		#region -  Private Properties  -

		/// <summary>
		/// The registry is one static list shared by the whole process; entries are never removed,
		/// and duplicate names may be added.
		/// </summary>
		private static List<LogicalTreeNode> _treeEntryNodes	= new List<LogicalTreeNode>();

		#endregion


		#region -  Public Methods  -

		/// <summary>Registers an element by name together with the name of its parent.</summary>
		public static void Register(string parentName, DependencyObject elementInstance, string elementName)
			{
			// Both names are required, while the element instance may be null.
			if(string.IsNullOrEmpty(parentName))
				{
				throw new ArgumentNullException("parentName", "The name must not be null or empty!");
				}
			if(string.IsNullOrEmpty(elementName))
				{
				throw new ArgumentNullException("elementName", "The name must not be null or empty!");
				}
			_treeEntryNodes.Add(new LogicalTreeNode(parentName, elementInstance, elementName));
			}

		/// <summary>Finds the registered element with the given name, provided the given starting element is registered.</summary>
		public static DependencyObject FindLogicalNode(DependencyObject logicalTreeNode, string elementName)
			{
			if(logicalTreeNode == null)
				{
				return null;
				}

			// step 1, find our Element
			LogicalTreeNode treeNode = null;
			for(int i=0; i<_treeEntryNodes.Count; i++)
				{
				// Reference comparison finds the first registration of the starting element.
				if(_treeEntryNodes[i].ElementInstance == logicalTreeNode)
					{
					treeNode = _treeEntryNodes[i];
					break;
					}
				}
			// An unregistered starting element gives null even if the name exists.
			if(treeNode == null)
				{
				return null;
				}

			// step 2, find element with the ElementName
			for(int i=0; i<_treeEntryNodes.Count; i++)
				{
				// The name search covers the whole registry, not just the starting element's
				// subtree, and returns the first registration with that name.
				if(_treeEntryNodes[i].ElementName == elementName)
					{
					return _treeEntryNodes[i].ElementInstance;
					}
				}
			return null;
			}

		#endregion
		}
	}
