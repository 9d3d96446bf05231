using System.Xml;

/// <summary>
/// Parsing helpers shared by the DHResInfoLoader_* classes.
/// </summary>
public static class DHResourceInfoLoader
{
	/// <summary>
	/// Reads a unique code element up to its end element:
	/// &lt;UniqueCode&gt;&lt;High&gt;3&lt;/High&gt;&lt;Middle&gt;1&lt;/Middle&gt;&lt;Low&gt;0&lt;/Low&gt;&lt;/UniqueCode&gt;
	/// </summary>
	public static void ParseNode_UniqueCode(XmlReader Reader, out uint Code, string NodeName)
	{
		uint high = 0, middle = 0, low = 0;
		Code = 0;
		if (Reader.IsEmptyElement)
			return;

		Reader.Read();
		while (false == Reader.EOF)
		{
			if (XmlNodeType.EndElement == Reader.NodeType && NodeName == Reader.Name)
				break;

			if (XmlNodeType.Element != Reader.NodeType)
			{
				Reader.Read();
				continue;
			}

			string name = Reader.Name;
			uint value = XmlConvert.ToUInt32(Reader.ReadInnerXml());
			if ("High" == name) high = value;
			else if ("Middle" == name) middle = value;
			else if ("Low" == name) low = value;
		}
		Code = DHUniqueCodeInfo.MakeUniqueCode(high, middle, low);
	}
}
