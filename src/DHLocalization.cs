using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// The game's texts by key, read from the string table Resources/Localization
/// (&lt;String Key="login1"&gt;text&lt;/String&gt;). A key that the table lacks is shown as it is.
/// </summary>
public static class DHLocalization
{
	/// <summary>
	/// The country a price or pack is sold in.
	/// </summary>
	public enum Location
	{
		Invalid = -1,
		Korea = 0,
		Global,
	}

	/// <summary>
	/// The language of a message.
	/// </summary>
	public enum Locale
	{
		Invalid = -1,
		Korean = 0,
		English,
	}

	public const string FILEPATH_STRINGTABLE = "Localization";

	static Dictionary<string, string> contString;

	public static string getString(string Key)
	{
		// The table is loaded on the first call and kept. If the asset is missing the table stays
		// empty, it is not loaded again, and every key comes back as itself.
		if (null == contString)
			contString = LoadStringTable();

		string value;
		return contString.TryGetValue(Key, out value) ? value : Key;
	}

	static Dictionary<string, string> LoadStringTable()
	{
		Dictionary<string, string> table = new Dictionary<string, string>();
		TextAsset XMLAsset = Resources.Load(FILEPATH_STRINGTABLE, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return table;

		XmlTextReader Reader = new XmlTextReader(new MemoryStream(Encoding.UTF8.GetBytes(XMLAsset.text)));
		// No resolver, so the XML cannot pull in external entities or DTDs.
		Reader.XmlResolver = null;
		while (Reader.Read())
		{
			if (XmlNodeType.Element != Reader.NodeType || "String" != Reader.Name)
				continue;
			string key = Reader.GetAttribute("Key");
			// A literal backslash-n in the table becomes a line break. If a key appears twice, the
			// last entry wins.
			table[key] = Reader.ReadString().Replace("\\n", "\n");
		}
		Reader.Close();
		return table;
	}
}
