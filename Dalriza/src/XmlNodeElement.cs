/*
 * Wraps an XmlNode as an INamedItem for the reader's navigation methods.
 */
using System.Xml;

public class XmlNodeElement : INamedItem
{
	private XmlNode node;

	public XmlNodeElement(XmlNode node)
	{
		this.node = node;
	}

	public string Name
	{
		get
		{
			return node.Name;
		}
	}

	public XmlNode GetNode()
	{
		return node;
	}
}
