using System.Collections.ObjectModel;

namespace System.Windows
{
    /// <summary>
    /// ConditionCollection
    /// </summary>
    public sealed class ConditionCollection : Collection<Condition>
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="ConditionCollection"/> class.
        /// </summary>
        public ConditionCollection()
        {
        }
    }
}
