// Stand-in for the XMLParser/XMLNode/XMLNodeList helper the game reads its Keno pay table with.
// Parsing goes to System.Xml. A node is a Hashtable: "@name" holds an attribute's text, "_text"
// the element's text, and a child tag's name the XMLNodeList of the children with that tag. Parse
// returns a root node whose lists hold the document element. GetNodeList walks a path such as
// "keno>0>bet": tag, index, tag, ... ending on a tag.
using System.Collections;
using System.Xml;

public class XMLNodeList : ArrayList { }

public class XMLNode : Hashtable
{
	public XMLNodeList GetNodeList(string path)
	{
		string[] parts = path.Split('>');
		XMLNode node = this;
		for (int i = 0; i < parts.Length - 1; i += 2)
		{
			XMLNodeList list = node[parts[i]] as XMLNodeList;
			int index;
			if (list == null || !int.TryParse(parts[i + 1], out index) || index < 0 || index >= list.Count) return null;
			node = list[index] as XMLNode;
		}
		return parts.Length % 2 == 1 ? node[parts[parts.Length - 1]] as XMLNodeList : null;
	}
}

public class XMLParser
{
	public XMLNode Parse(string content)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(content);
		XMLNode root = new XMLNode();
		Add(root, doc.DocumentElement);
		return root;
	}

	static void Add(XMLNode parent, XmlElement e)
	{
		XMLNode node = new XMLNode();
		foreach (XmlAttribute a in e.Attributes) node["@" + a.Name] = a.Value;
		string text = "";
		foreach (XmlNode c in e.ChildNodes)
		{
			if (c is XmlElement) Add(node, (XmlElement)c);
			else if (c is XmlText || c is XmlCDataSection) text += c.Value;
		}
		if (text.Length > 0) node["_text"] = text;
		XMLNodeList list = parent[e.Name] as XMLNodeList;
		if (list == null) parent[e.Name] = list = new XMLNodeList();
		list.Add(node);
	}
}
