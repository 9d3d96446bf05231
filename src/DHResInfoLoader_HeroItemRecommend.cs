/*
 * Loads hero item-recommendation records from XML text, taken either from Resources or from an
 * AssetBundle, into the table's contResourceInfo. Both entry points fetch a TextAsset and pass it
 * to LoadWithTextAsset, which finds each Data element and hands the same reader to ParseNode_Item.
 * That method reads the UniqueCode and RecommendItemList children, sizing the list from the Size
 * attribute before ParseNode_RecommendItemList fills it. Each nested loop consumes up to its own
 * closing tag, then returns control to the loop above it.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// 负责加载所有英雄出装表
/// </summary>
public sealed class DHResInfoLoader_HeroItemRecommend
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public DHResInfoLoader_HeroItemRecommend()
	{
	}

	/// <summary>
	/// 从XMLFile读取所有英雄出装
	/// </summary>
	/// <param name="FilePath">文件路径</param>
	/// <param name="OwnerTable">保存加载出来的InfoTable表格</param>
	/// <returns>
	/// true:读取成功
	/// false:读取失败
	/// </returns>
	public bool Load(string FilePath, DHResInfoTable_HeroItemRecommend OwnerTable)
	{
		if (null == OwnerTable)
		{
			return false;
		}

		// The as cast leaves XMLAsset null when nothing is found at the path, and the method then
		// returns false.
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
		{
			return false;
		}

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	/// <summary>
	/// 从AssetBundle加载英雄出装
	/// </summary>
	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_HeroItemRecommend OwnerTable)
	{
		if (null == OwnerTable)
		{
			return false;
		}

		// The asset name is fixed, so the bundle must hold a text asset named HeroItemRecommend.
		TextAsset XMLAsset = AB.Load("HeroItemRecommend", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
		{
			return false;
		}

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	/// <summary>
	/// 从TextAsset载入数据
	/// </summary>
	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_HeroItemRecommend OwnerTable)
	{
		// 把文本数据流加载到内存流中
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(XMLAsset.text);
		// The text is re-encoded as UTF-8 bytes so that XmlTextReader can read it as a stream.
		MemoryStream DataStream = new MemoryStream(byteArray);
		if (null == DataStream)
		{
			return false;
		}

		XmlTextReader Reader = new XmlTextReader(DataStream);
		if (null == Reader)
		{
			return false;
		}

		// ParseNode_Item advances this same reader past the closing Data tag, so the loop resumes
		// after that record. Elements other than Data are skipped.
		while (Reader.Read())
		{
			XmlNodeType NodeType = Reader.NodeType;
			if (XmlNodeType.Element != NodeType)
			{
				continue;
			}

			if (Reader.Name == "Data")
			{
				ParseNode_Item(Reader, ref OwnerTable);
			}
		}

		Reader.Close();

		// Returns true even when no Data element was found.
		return true;
	}

	/// <summary>
	/// 读取Data节点
	/// </summary>
	private void ParseNode_Item(XmlTextReader Reader, ref DHResInfoTable_HeroItemRecommend TargetTable)
	{
		DHResInfo_HeroItemRecommend OneResourceInfo = new DHResInfo_HeroItemRecommend();
		if (null == OneResourceInfo)
		{
			return;
		}

		// The loop stops at the closing Data tag or at the end of the stream. If the stream ends
		// first, the record is never added.
		bool IsReadFinish = false;
		while (false == IsReadFinish && Reader.Read())
		{
			if (IsReadFinish)
			{
				break;
			}

			XmlNodeType NodeType = Reader.NodeType;
			switch (NodeType)
			{
			case XmlNodeType.Element:	// 元素
				{
					if (Reader.Name == "UniqueCode")
					{
						// UniqueCode节点
						DHResourceInfoLoader.ParseNode_UniqueCode(Reader, out OneResourceInfo.code, "UniqueCode");
					}

					if (Reader.Name == "RecommendItemList")
					{
						// XmlConvert.ToInt32 throws if Size is missing or not numeric. Size="3"
						// gives an array of three slots.
						string ItemCount = Reader.GetAttribute("Size");
						OneResourceInfo.maxRecommendItemCount = XmlConvert.ToInt32(ItemCount);
						// 创建推荐装备列表
						if (null == OneResourceInfo.recommendList)
						{
							// The array is created only once, so a second RecommendItemList in the
							// same Data reuses the first array.
							OneResourceInfo.recommendList = new UInt32[OneResourceInfo.maxRecommendItemCount];
						}
						ParseNode_RecommendItemList(Reader, OneResourceInfo);
					}
				}
				break;

			case XmlNodeType.EndElement:// 元素的结尾
				{
					// Only here is the record stored, keyed by the code read from UniqueCode.
					if (Reader.Name == "Data")
					{
						// Data节点结束，载入数据到ResourceInfo表中
						TargetTable.contResourceInfo.Add(OneResourceInfo.code, OneResourceInfo);
						IsReadFinish = true;
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// 对RecommendItemList节点的处理
	/// </summary>
	private void ParseNode_RecommendItemList(XmlTextReader Reader, DHResInfo_HeroItemRecommend ResourceInfo)
	{
		bool IsReadFinish = false;
		// Items fill slots in document order (0, 1, 2, ...). Slots with no item keep the UInt32
		// default of 0.
		int RecommendItemIndex = 0;
		while (false == IsReadFinish && Reader.Read())
		{
			if (null == ResourceInfo)
			{
				return;
			}
			if (IsReadFinish)
			{
				return;
			}

			XmlNodeType NodeType = Reader.NodeType;
			switch (NodeType)
			{
			case XmlNodeType.Element:	// 元素
				{
					if (Reader.Name == "UniqueCode_RecommendItem")
					{
						UInt32 UniqueCode_RecommendItem = 0;
						DHResourceInfoLoader.ParseNode_UniqueCode(Reader, out UniqueCode_RecommendItem, "UniqueCode_RecommendItem");
						ResourceInfo.recommendList[RecommendItemIndex] = UniqueCode_RecommendItem;
						RecommendItemIndex++;
					}
				}
				break;

			case XmlNodeType.EndElement:// 元素的结尾
				{
					// This closing tag returns control to ParseNode_Item, which goes on with the
					// remaining children of Data.
					if (Reader.Name == "RecommendItemList")
					{
						IsReadFinish = true;
					}
				}
				break;
			}
		}
	}
};
