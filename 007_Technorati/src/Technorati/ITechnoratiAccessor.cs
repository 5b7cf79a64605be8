using System.Xml;

namespace MockSubSonic
{
	public interface ITechnoratiAccessor
	{
        XmlNodeList GetXmlNodeList(string technoratiUrl);
	}
}
