using System.Xml;
using Xunit;

namespace Xrw.Tests
{
	public class XmlNodeExtensionsTests
	{
		[Fact]
		public void AttributeValueFallsBackOnlyWhenTheAttributeIsMissing ()
		{
			var doc = new XmlDocument ();
			doc.LoadXml ("<Button x:Name=\"ok\" Content=\"OK\" xmlns:x=\"urn:x\"/>");
			var node = doc.DocumentElement;

			Assert.Equal ("OK", node.AttributeValue ("Content", "none"));
			Assert.Equal ("none", node.AttributeValue ("Width", "none"));
			// The qualified name must be given; the local name matches in any namespace.
			Assert.Null (node.AttributeValue ("Name", null));
			Assert.Equal ("ok", node.AttributeValueLocal ("Name", null));
		}
	}
}
