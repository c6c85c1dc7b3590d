using System.Collections.Generic;
namespace System.Windows.Media
{
	//
	// Summary:
	//     Encapsulates a collection of System.Windows.Media.FamilyTypeface objects.
	public class FamilyTypefaceCollection : List<FamilyTypeface>
	{
        /// <summary>
        /// Adds no members; it exists so the collection has its own type name.
        /// </summary>
        public FamilyTypefaceCollection() {
        }
	}
}
