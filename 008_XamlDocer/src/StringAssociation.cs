/*
 * Pairs a name with a value, as used for member parameters.
 */
namespace XamlDocer
{
	public struct StringAssociation
	{
		public string Name;
		public string Value;
		public StringAssociation(string name, string value)
		{
			Name = name;
			Value = value;
		}
	}
}
