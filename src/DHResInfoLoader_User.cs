/*
 * Reads a per-level user resource table from XML into the owner table. Both public loaders fetch a
 * TextAsset and pass it to one shared parser. The parser walks the reader and hands each "Data" or
 * "Modify" element to a helper, which reads until that element's end tag. The "Modify" values are
 * kept in loader fields and applied to each "Data" entry whose end tag is read later. Entries
 * closed before any "Modify" block get the fields' earlier values, which are zero on a fresh
 * loader.
 */
using System.Xml;
using System.IO;
using System.Text;

/// <summary>
/// Loader for user resource info(only visible on client). Parses xml.
/// </summary>
public sealed class DHResInfoLoader_User
{

	/// <summary> Modify value:A for experience </summary>
	int modifyExperienceA;
	/// <summary> Modify value:B for experience</summary>
	int modifyExperienceB;
	/// <summary> Modify value:A for gold</summary>
	int modifyGoldA;
	/// <summary> Modify value:B for gold</summary>
	int modifyGoldB;
	
	/// <summary> Called for loading(in the unity pipe) </summary>
    public bool Load(string FilePath, DHResInfoTable_User OwnerTable)
	{
		// With no table there is nowhere to store entries, so it returns false before touching any
		// asset.
		if(null == OwnerTable)
			return false;

        UnityEngine.TextAsset XMLAsset = UnityEngine.Resources.Load(FilePath, typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
		if(null == XMLAsset)
			return false;

        return this.LoadWithTextAsset(XMLAsset, OwnerTable);
    }

    /// <summary> Called for loading(in the unity pipe) </summary>
    public bool LoadFromAssetBundle(UnityEngine.AssetBundle AB, DHResInfoTable_User OwnerTable)
    {
        if (null == OwnerTable)
            return false;

        // The asset name inside the bundle is fixed as "User", whatever the bundle holds.
        UnityEngine.TextAsset XMLAsset = AB.Load("User", typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
        if (null == XMLAsset)
            return false;

        return this.LoadWithTextAsset(XMLAsset, OwnerTable);
    }

	
	private bool LoadWithTextAsset(UnityEngine.TextAsset XMLAsset, DHResInfoTable_User OwnerTable)
	{
		// The asset's text is turned back into UTF-8 bytes so the XML reader can parse it from a
		// stream.
		byte[] byteArray = Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream InputMemoryStream = new MemoryStream(byteArray); 
		
		if(null == InputMemoryStream)
			return false;
		
        XmlTextReader Reader = new XmlTextReader(InputMemoryStream);
        if (null == Reader)
            return false;

        // With no resolver, the reader fetches no external DTDs or entities while parsing.
        Reader.XmlResolver = null;

		// Each helper consumes input up to its own end tag, so this loop resumes right after the
		// element it handled.
		while(Reader.Read()) 
		{
			XmlNodeType NType = Reader.NodeType;
			if(NType == XmlNodeType.Element)
			{
				if(Reader.Name == "Data")
				{
					this.ParseNode_Data(Reader, OwnerTable);
				}

				if(Reader.Name == "Modify")
				{
					this.ParseNode_Modify(Reader, OwnerTable);
				}
			}
		}

		// Close is reached only if no conversion threw; a malformed value ends Load with an
		// exception, not false.
		Reader.Close();

		return true;
	}


	private void ParseNode_Data(XmlTextReader Reader, DHResInfoTable_User TargetTable)
	{
		DHResInfo_User NewResInfo = new DHResInfo_User();
		if(null == NewResInfo)
			return;
		
		bool Flag = false;
		
		// The loop ends at the "Data" end tag or at the end of input; if input ends first, the
		// entry is never stored.
		while(false == Flag && Reader.Read()) 
		{
			if(Flag == true)
				break;
				
			switch(Reader.NodeType)
			{
			case XmlNodeType.Element:
			
				if(Reader.Name == "Level")
				{
					// ReadString returns the element's text and leaves the reader at its end tag,
					// which the switch then skips.
					string XmlValue = Reader.ReadString();
					// The level must be an integer from -128 to 127, or ToSByte throws.
					NewResInfo.level = System.Xml.XmlConvert.ToSByte(XmlValue);
				}
				

				if(Reader.Name == "RequiredExperience")
				{
					string XmlValue = Reader.ReadString();
					NewResInfo.requiredExperience = System.Xml.XmlConvert.ToInt32(XmlValue);
				}

				if(Reader.Name == "NextLevel")
				{
					string XmlValue = Reader.ReadString();
					NewResInfo.nextLevel = System.Xml.XmlConvert.ToSByte(XmlValue);
				}

				if(Reader.Name == "NextRequiredExperience")
				{
					string XmlValue = Reader.ReadString();
					NewResInfo.nextRequiredExperience = System.Xml.XmlConvert.ToInt32(XmlValue);
				}

				if(Reader.Name == "UnlockedInsigniaSlotCount")
				{
					string XmlValue = Reader.ReadString();
					NewResInfo.unlockedInsigniaSlotCount = System.Xml.XmlConvert.ToInt32(XmlValue);
				}

               if (Reader.Name == "Compensation_GameMoney")
                {
                    string XmlValue = Reader.ReadString();
                    NewResInfo.compensation_GameMoney = System.Xml.XmlConvert.ToInt32(XmlValue);
                }

                if (Reader.Name == "Compensation_GUIGameCash")
                {
                    string XmlValue = Reader.ReadString();
                    NewResInfo.compensation_GUIGameCash = System.Xml.XmlConvert.ToInt32(XmlValue);
                }
                break;

				
			case XmlNodeType.EndElement:
				if(Reader.Name == "Data")
				{
					// Do the modify
					NewResInfo.SetModify(this.modifyExperienceA, this.modifyExperienceB, this.modifyGoldA, this.modifyGoldB);

					// The entry is stored under its parsed level only after the modify values are
					// applied.
					TargetTable.contResourceInfo[NewResInfo.level] = NewResInfo;
					Flag = true;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Any of the four elements missing from the block keeps its previous field value, because only
	/// the elements present are assigned.
	/// </summary>
	private void ParseNode_Modify(XmlTextReader Reader, DHResInfoTable_User TargetTable)
	{
		bool Flag = false;
		
		while(false == Flag && Reader.Read()) 
		{
			if(Flag == true)
				break;
				
			switch(Reader.NodeType)
			{
			case XmlNodeType.Element:
			
				if(Reader.Name == "ModifyExperienceA")
				{
					string XmlValue = Reader.ReadString();
					// Non-integer text, or a value outside the Int32 range, makes ToInt32 throw.
					this.modifyExperienceA = System.Xml.XmlConvert.ToInt32(XmlValue);
				}
				if(Reader.Name == "ModifyExperienceB")
				{
					string XmlValue = Reader.ReadString();
					this.modifyExperienceB = System.Xml.XmlConvert.ToInt32(XmlValue);
				}
				if(Reader.Name == "ModifyGoldA")
				{
					string XmlValue = Reader.ReadString();
					this.modifyGoldA = System.Xml.XmlConvert.ToInt32(XmlValue);
				}
				if(Reader.Name == "ModifyGoldB")
				{
					string XmlValue = Reader.ReadString();
					this.modifyGoldB = System.Xml.XmlConvert.ToInt32(XmlValue);
				}
				break;

				
			case XmlNodeType.EndElement:
				if(Reader.Name == "Modify")
				{
					Flag = true;
				}
				break;
			}
		}
	}

}
