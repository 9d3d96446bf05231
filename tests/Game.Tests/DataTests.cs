/*
 * Exercises loading of the game's design tables: each test points the resource manager at the
 * Resources folder, at a zip-built bundle, or at a rewritten copy of the files, runs its loading
 * coroutine through the frame loop, then checks the tables, counts or logged lines. Bundle
 * rewrites one file's text so a test can inject a bad number, an unknown item part or extra
 * records. Tests that change shared state (the resource folder, cached localization strings, the
 * current culture) restore it in finally blocks, so later loads read the unchanged files.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using UnityEngine;
using Xunit;

public class DataTests : Frames
{
	/// <summary>
	/// An empty behaviour whose only job is to host the manager's coroutine, since StartCoroutine
	/// needs a MonoBehaviour.
	/// </summary>
	class Runner : MonoBehaviour
	{
	}

	/// <summary>Loads every design table as the game does: the manager's coroutine, run by the frame loop.</summary>
	static DHResourceInfoManager LoadTables(AssetBundle Bundle = null)
	{
		// The loader reads from this bundle when it is set; LoadTables resets it to null
		// afterwards so a later call without a bundle falls back to the Resources folder.
		DHGlobalData.Singleton.targetAssetBundle = Bundle;
		DHResourceInfoManager manager = DHResourceInfoManager.Singleton;
		new GameObject("Loader").AddComponent<Runner>().StartCoroutine(manager.StartLoadResourceInfo());
		// The loop can stop without isLoaded becoming true; the bad-number test relies on that and
		// checks isLoaded itself.
		Player.RunUntil(() => manager.isLoaded, 100);
		DHGlobalData.Singleton.targetAssetBundle = null;
		return manager;
	}

	/// <summary>A bundle of the game-data files, with one file's text replaced.</summary>
	static AssetBundle Bundle(string ChangedFile = null, string From = null, string To = null)
	{
		MemoryStream zip = new MemoryStream();
		// leaveOpen is true because the archive must be disposed to write the zip's central
		// directory, while zip is still read by ToArray afterwards.
		using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
		{
			foreach (string file in Directory.GetFiles(Path.Combine(Resources.Folder, "GameData")))
			{
				string text = File.ReadAllText(file);
				// With ChangedFile null no file name matches, so every file is copied unchanged;
				// on a match every occurrence of From is replaced.
				if (Path.GetFileName(file) == ChangedFile)
					text = text.Replace(From, To);
				using (StreamWriter writer = new StreamWriter(archive.CreateEntry(Path.GetFileName(file)).Open()))
					writer.Write(text);
			}
		}
		return AssetBundle.CreateFromMemoryImmediate(zip.ToArray());
	}

	/// <summary>
	/// Per-table record collections, in a fixed order that Counts and the loops over every table
	/// depend on.
	/// </summary>
	static ICollection[] Tables(DHResourceInfoManager m)
	{
		return new ICollection[] {
			m.infoTable_Action.contResourceInfo, m.infoTable_CachePrefab.contResourceInfo, m.infoTable_GUIBoostItem.contResourceInfo,
			m.infoTable_GUIGameCash.contResourceInfo, m.infoTable_GUIGameMoney.contResourceInfo, m.infoTable_GUIGemSlot.contResourceInfo,
			m.infoTable_GUIMainMessage.contResourceInfo, m.infoTable_GUIPlayMessage.contResourceInfo, m.infoTable_GUIPopupMessage.contResourceInfo,
			m.infoTable_GemStatus.contResourceInfo, m.infoTable_HeroItem.contResourceInfo, m.infoTable_HeroItemComposition.contResourceInfo,
			m.infoTable_HeroItemRecommend.contResourceInfo, m.infoTable_Mission.contResourceInfo, m.infoTable_SkillStatus.contResourceInfo,
			m.infoTable_SocketBone.contResourceInfo, m.infoTable_Sound.contResourceInfo, m.infoTable_User.contResourceInfo,
			m.infoTable_UnitStatus.contResourceInfo };
	}

	/// <summary>The records of each table, and the actions' tracks, the skills' levels and the socket bones.</summary>
	static List<int> Counts(DHResourceInfoManager m)
	{
		// The per-table counts come first and the three sums follow, so two lists compare element
		// by element only while this order stays fixed.
		List<int> counts = Tables(m).Select(table => table.Count).ToList();
		counts.Add(m.infoTable_Action.contResourceInfo.Values.Sum(info => info.contActionList.Sum(action => action.contActionTrack.Count)));
		// Null entries in the per-level list are skipped, so only levels that were filled in are
		// counted.
		counts.Add(m.infoTable_SkillStatus.contResourceInfo.Values.Sum(info => info.contStatusPerLevel.Count(level => null != level)));
		counts.Add(m.infoTable_SocketBone.contResourceInfo.Values.Sum(info => info.contSocketBone.Count));
		return counts;
	}

	[Fact]
	public void EveryTableLoadsFromResources()
	{
		DHResourceInfoManager m = LoadTables();
		Assert.True(m.isLoaded);
		Assert.Equal(0, m.failedCount);
		// Comes from GlobalSettings.xml, the same value the bad-number test turns into text.
		Assert.Equal(5, DHGlobalData.Singleton.gameData.settings.clientLevelMax);
		foreach (ICollection table in Tables(m))
			Assert.True(table.Count >= 2);
	}

	[Fact]
	public void EveryTableLoadsFromTheBundleAndAMissingTableFails()
	{
		// Replacing "<Data>" with itself leaves every file unchanged, so this only proves the
		// bundle path loads the same tables.
		DHResourceInfoManager m = LoadTables(Bundle("GemStatus.xml", "<Data>", "<Data>"));
		Assert.Equal(0, m.failedCount);
		foreach (ICollection table in Tables(m))
			Assert.True(table.Count >= 2);

		MemoryStream empty = new MemoryStream();
		// Disposing an archive with no entries writes a valid but empty zip, so every read from
		// the bundle finds nothing.
		new ZipArchive(empty, ZipArchiveMode.Create, true).Dispose();
		m = LoadTables(AssetBundle.CreateFromMemoryImmediate(empty.ToArray()));
		Assert.Equal(20, m.failedCount);
		Assert.Contains("Error: Failed to load the design table Sound", Debug.lines);
	}

	[Fact]
	public void ItemsFormCompositionsAndAnUnknownPartIsRefused()
	{
		DHResourceInfoManager m = LoadTables();
		uint great = DHUniqueCodeInfo.MakeUniqueCode(6, 1, 3), dull = DHUniqueCodeInfo.MakeUniqueCode(6, 1, 1);
		// The item with low code 1 lists the item with low code 3 among those it can be made into.
		Assert.Contains(great, m.infoTable_HeroItem.contResourceInfo[dull].composition.fabricableItemList);

		// a composition of an item that the item table lacks takes the loader's own error path
		m = LoadTables(Bundle("HeroItemComposition.xml", "<Low>1</Low>", "<Low>99</Low>"));
		Assert.Contains("H=6 M=1 L=99", Debug.lines);
	}

	[Fact]
	public void ABadNumberStopsTheLoadingWithTheLoadersException()
	{
		DHResourceInfoManager m = LoadTables(Bundle("GlobalSettings.xml", "<ClientLevelMax>5</ClientLevelMax>", "<ClientLevelMax>five</ClientLevelMax>"));
		Assert.False(m.isLoaded);
		Assert.Contains(Debug.lines, line => line.StartsWith("Exception: System.FormatException"));
	}

	[Fact]
	public void UniqueCodesPackAndSplitHighMiddleLow()
	{
		uint code = DHUniqueCodeInfo.MakeUniqueCode(16, 3, 300);
		// High takes the top byte, middle the next and low the bottom 16 bits: 16 is 0x10, 3 is
		// 0x03 and 300 is 0x012C.
		Assert.Equal(0x1003012Cu, code);
		Assert.Equal(new DHUniqueCodeInfo(16, 3, 300).Code, code);
		DHUniqueCodeInfo.SplitUniqueCode(code, out sbyte high, out byte middle, out ushort low);
		Assert.Equal((16, 3, 300), (high, middle, low));
		// 0x1FFFF does not fit in 16 bits, so only 0xFFFF survives in the low part.
		Assert.Equal(0xFFFFu, DHUniqueCodeInfo.GetLowCode(DHUniqueCodeInfo.MakeUniqueCode(1, 1, 0x1FFFF)));
		Assert.False(DHUniqueCodeInfo.IsValid(0));

		XmlReader reader = XmlReader.Create(new StringReader("<UniqueCode><High>7</High><Middle>2</Middle><Low>4</Low></UniqueCode>"));
		// Moves the reader onto the UniqueCode element before the parser reads its children.
		reader.Read();
		DHResourceInfoLoader.ParseNode_UniqueCode(reader, out uint parsed, "UniqueCode");
		Assert.Equal(DHUniqueCodeInfo.MakeUniqueCode(7, 2, 4), parsed);
	}

	[Fact]
	public void ConvertersTakeTheTablesNamesAndRefuseOthers()
	{
		// The surrounding spaces are ignored, while an unknown name or a numeric string gives
		// Invalid.
		Assert.Equal(DHGameDataDefine.Force.Demonicia, DHTypeConverter.ToForce(" Demonicia "));
		Assert.Equal(DHGameDataDefine.Force.Invalid, DHTypeConverter.ToForce("Nobody"));
		Assert.Equal(DHInAppPurchaseEvent.Market.SKT, DHTypeConverter.ToMarketType("SKT"));
		Assert.Equal(DHInAppPurchaseEvent.Market.Invalid, DHTypeConverter.ToMarketType("2"));
		Assert.Equal(DHGameDataDefine.SocketBoneType.Top, DHTypeConverter.ToSocketBoneType("Top"));
		Assert.Equal(DHStatusData.VALUETYPE_PERCENT, DHTypeConverter.ToStatusDataValue("Percent"));
		Assert.Equal(DHStatusData.VALUETYPE_INVALID, DHTypeConverter.ToStatusDataValue("Half"));
		Assert.Equal("Yes", DHLocalization.getString("msg4"));
		// A missing key comes back as the key itself.
		Assert.Equal("no_such_key", DHLocalization.getString("no_such_key"));
	}

	[Fact]
	public void TablesWrittenOnOneLineLoseNoRecord()
	{
		List<int> counts = Counts(LoadTables());
		string folder = Resources.Folder, compact = Path.Combine(Application.persistentDataPath, "Resources");
		Directory.CreateDirectory(Path.Combine(compact, "GameData"));
		foreach (string file in Directory.GetFiles(Path.Combine(folder, "GameData")).Append(Path.Combine(folder, "Localization.xml")))
			File.WriteAllText(file.Replace(folder, compact), Regex.Replace(File.ReadAllText(file), @">\s+<", "><"));
		FieldInfo strings = typeof(DHLocalization).GetField("contString", BindingFlags.NonPublic | BindingFlags.Static);
		Resources.Folder = compact;
		// Clears the cached localization strings through reflection so lookups reload from the
		// compact folder; the finally block clears them again before restoring the folder.
		strings.SetValue(null, null);
		try
		{
			DHResourceInfoManager m = LoadTables();
			Assert.True(m.isLoaded);
			Assert.Equal(counts, Counts(m));
			Assert.Equal(("Notice", "Announcement"), (DHLocalization.getString("title_notice"), DHLocalization.getString("title_announcement")));
		}
		finally
		{
			Resources.Folder = folder;
			strings.SetValue(null, null);
		}
	}

	[Fact]
	public void ActionTimesReadTheSameUnderACommaCulture()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German culture writes decimals with a comma, so "1.5" would misparse if the loader used
		// the current culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			DHResourceInfoManager m = LoadTables(Bundle("Action.xml", "<PlayTime>2</PlayTime>", "<PlayTime>1.5</PlayTime>"));
			Assert.Equal(1.5f, m.infoTable_Action.contResourceInfo[DHGameDataDefine.EntityForm.Hero_Magician].contActionList[0].playTime);
			m = LoadTables(Bundle("Action.xml", "<StartTime>0</StartTime>", "<StartTime>0.5</StartTime>"));
			Assert.Equal(0.5f, m.infoTable_Action.contResourceInfo[DHGameDataDefine.EntityForm.Hero_Magician].contActionList[0].contActionTrack[0].startTime);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ANeutralUnitKeepsItsRouletteAffectSkills()
	{
		// Inserts a neutral unit with two roulette skills after the mission text, keeping the rest
		// of the file intact.
		DHResourceInfoManager m = LoadTables(Bundle("Mission.xml", "<MissionInfo>Destroy the enemy citadel.</MissionInfo>",
			"<MissionInfo>Destroy the enemy citadel.</MissionInfo>\n<NeutralUnitInfoList Size=\"1\">\n<NeutralUnitInfo0>\n<PositionIndex>0</PositionIndex>\n" +
			"<RouletteAffectSkillList Size=\"2\">\n<AffectSkill0>3</AffectSkill0>\n<AffectSkill1>5</AffectSkill1>\n</RouletteAffectSkillList>\n</NeutralUnitInfo0>\n</NeutralUnitInfoList>"));
		DHResInfo_Mission.NeutralUnit unit = m.infoTable_Mission.contResourceInfo[DHUniqueCodeInfo.MakeUniqueCode(9, 1, 1)].contNeutralUnit[0];
		Assert.Equal(new DHBuffDefine.Code[] { (DHBuffDefine.Code)3, (DHBuffDefine.Code)5 }, unit.contAffect);
	}
}
