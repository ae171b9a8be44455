/*
 * Tests drive the plant screens of the sprite house end to end through GameWorld commands. Replies
 * are supplied as JSON files in GameWorld.ServerData, each named after its reply code. Enter seeds
 * the login replies with two plants, two materials and a diamond count, logs in, then opens the
 * sprite house. Each test triggers UI actions with GameWorld.Run. It checks three things: the
 * request lines captured by Heard, the resulting labels and toasts, and the singleton data stores.
 * Dispose deletes the reply files a test wrote and reloads the login scene, so the next test
 * starts from the main menu with the unmodified data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The plant jobs: the sprite house and the plant scene, through the servers' stand-in and base.db.
public class PlantTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance of this class for every test, so the list only holds the files
	/// written by the current test, which Dispose deletes.
	/// </summary>
	readonly List<string> replies = new List<string>();

	/// <summary>
	/// Each reply code is the heard request code plus 100000, for example request 121113 is
	/// answered from 221113.json; a file stays in place for the whole test, so it answers every
	/// repeat of that request.
	/// </summary>
	void Reply(string code, string json)
	{
		replies.Add(Path.Combine(GameWorld.ServerData, code + ".json"));
		File.WriteAllText(replies[replies.Count - 1], json);
	}

	// the owner of two plants (p1 level 10 with some aptitude, p2 at top quality), five of Material 1 and one of Material 2, in the sprite house
	static void Enter(int diamonds = 100)
	{
		// The original contents are kept so that the finally block can restore both files once
		// login has read them.
		string initial = Path.Combine(GameWorld.ServerData, "221607.json"), role = Path.Combine(GameWorld.ServerData, "221601.json");
		string saved = File.ReadAllText(initial), savedRole = File.ReadAllText(role);
		JsonNode info = JsonNode.Parse(saved), player = JsonNode.Parse(savedRole);
		info["plantInfoList"][0]["plantLevel"] = 10;
		info["plantInfoList"][0]["plantAptitudeInfo"] = JsonNode.Parse("{\"hpAptitude\":5,\"sumAptitude\":24,\"aptitudeGrade\":3}");
		// The second plant, p2, is appended with quality 10, which the quality test relies on to
		// reach the top-quality case.
		info["plantInfoList"].AsArray().Add(JsonNode.Parse("{\"playerPlantId\":\"p2\",\"plantId\":1002,\"nickName\":\"Plant 2\",\"plantIconId\":1002,\"plantLevel\":1,\"expGap\":100,\"plantQualityInfo\":{\"quality\":10},\"plantAptitudeInfo\":{},\"currentSkillInfoList\":[]}"));
		info["materialInfoList"] = JsonNode.Parse("[{\"materiallnfo\":{\"materialId\":5001,\"materialIconId\":5001},\"materialNum\":5},{\"materiallnfo\":{\"materialId\":5002,\"materialIconId\":5002},\"materialNum\":1}]");
		player["playerInfo"]["diamond"] = diamonds;
		File.WriteAllText(initial, info.ToJsonString());
		File.WriteAllText(role, player.ToJsonString());
		// The seeded files are restored right after the main menu is reached, even if loading
		// throws, so only requests made during this login see the seeded data.
		try
		{
			GameWorld.Load("LoginScene");
			GameWorld.ToMainMenu();
		}
		finally { File.WriteAllText(initial, saved); File.WriteAllText(role, savedRole); }
		// The sprite house is opened only after the waiting and continue-login overlays are gone.
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("UIContinueLoginLayer(Clone)") == null);
		GameWorld.Run("send MenuMenu3DOnClick ShowSpriteHouse");
		GameWorld.Until(() => Application.loadedLevelName == "SpriteHouseScene");
	}

	// the plant scene, its first plant shown
	static UIPlantLayer PlantScene()
	{
		// The short wait lets the plant layer build before it is looked up by name.
		GameWorld.Run("send SpriteHouseMainLayer ShowPlantDetail", "wait 0.1");
		return GameWorld.Find("UIPlantLayer").GetComponent<UIPlantLayer>();
	}

	// what the servers' stand-in heard while the commands ran
	internal static string Heard(params string[] commands)
	{
		TextWriter old = Console.Out;
		StringWriter heard = new StringWriter();
		// A synchronized writer is used because output can arrive from threads other than the one
		// running the commands; the old writer is restored in the finally block.
		Console.SetOut(TextWriter.Synchronized(heard));
		try
		{
			GameWorld.Run(commands);
			// Capturing continues until the Waiting overlay disappears, so the reply has been
			// applied before the assertions run; the second argument bounds the wait.
			GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null, 10);
		}
		finally { Console.SetOut(old); }
		return heard.ToString();
	}

	static string Label(string path) => GameWorld.Find(path).GetComponent<UILabel>().text;
	/// <summary>
	/// Labels come back in the order that GetComponentsInChildren walks the hierarchy, which is the
	/// order the array assertions expect.
	/// </summary>
	static string[] Labels(string path) => GameWorld.Find(path).GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
	/// <summary>
	/// When no toast is showing, this returns null, so comparing with an expected string fails
	/// instead of throwing.
	/// </summary>
	static string Toast() => GameWorld.Find("Toast(Clone)") == null ? null : Label("Toast(Clone)/UI_ToastText");
	static int Diamonds() => UserData.getInstance().getPlayerInfo().diamond;

	public void Dispose()
	{
		foreach (string file in replies) File.Delete(file);
		GameWorld.Load("LoginScene");
		GameWorld.ToMainMenu();
	}

	[Fact]
	public void PlantScreenShowsTheFirstPlantsStatsQualityAptitudeAndExp()
	{
		Enter();
		UIPlantLayer layer = PlantScene();
		Assert.Equal("Plant 1", Label("UIPlantLayer/plantLayerInfo/m_nick"));
		Assert.Equal("LV. 10", Label("UIPlantLayer/plantLayerInfo/m_level"));
		Assert.Equal("100", Label("UIPlantLayer/plantLayerInfo/m_hp"));
		Assert.Equal(CommonFunc.GetPlantQualityTextByQuality(1), Label("UIPlantLayer/plantLayerInfo/m_quality"));
		Assert.Equal("24", Label("UIPlantLayer/plantLayerInfo/m_sumAptitude"));
		// The first plant's seed data gives no experience against an expGap of 100.
		Assert.Equal("0 / 100", Label("UIPlantLayer/m_exp"));
		// hp aptitude 5 of the species' 10 (const_plant_max_aptitude) reaches half of the chart's radius of 74
		Assert.Equal(37f, layer.plantLayerInfo.m_star.points[0].offset.y, 3);
		Assert.False(layer.m_modifyPlantName.activeSelf);
	}

	[Fact]
	public void HandbookTabShowsTheCatalogueFromTheServer()
	{
		// The catalogue lists 1003 before 1002, so the first entry, Plant 3, is shown first and
		// the counter reads 2 found.
		Reply("221027", "{\"handBookplantIdList\":[{\"plantId\":1003},{\"plantId\":1002}]}");
		Enter();
		PlantScene();
		string heard = Heard("send UIPlantLayer/m_group/m_MenuGroup1 OnClick");
		Assert.Contains("121027 GetPlantHandbookReq", heard);
		Assert.Equal("[aeff00]2[-] / 126", Label("UIPlantLayer/m_manualNum"));
		Assert.Equal("Plant 3", Label("UIPlantLayer/plantLayerInfo/m_nick"));
		Assert.Equal("LV. 99", Label("UIPlantLayer/plantLayerInfo/m_level"));
		Assert.Equal("Plant 3 desc", Label("UIPlantLayer/m_desc"));
		// Index 1 of the catalogue list is the second entry, plant 1002.
		GameWorld.Run("send UIPlantLayer/UIListLayer(Clone)/mListParent/PlantNode(Clone)[1] OnClick");
		Assert.Equal("Plant 2", Label("UIPlantLayer/plantLayerInfo/m_nick"));
	}

	[Fact]
	public void QualityRefreshShowsItsPriceThenTheNewQualityAndBalance()
	{
		Reply("221113", "{\"plantQualityPropertyInfo\":{\"quality\":2,\"plantHp\":150},\"balanceInfo\":{\"balanceType\":2,\"balance\":90},\"availablePassiveSkillMaxNum\":2}");
		Enter();
		PlantScene();
		GameWorld.Run("send UIPlantLayer QualityUp");
		// The confirmation dialog quotes the price before anything is sent.
		Assert.Contains("[钻石10]", Label("Dialog_Text(Clone)/UI_Context"));
		// Heard captures the request code, the message name and the JSON body, so the plant id p1
		// can be matched in the body text.
		Assert.Contains("121113 RefreshPlantQualityReq {\"playerPlantId\":\"p1\"", Heard("send UIPlantLayer QualityUpOk"));
		Assert.Equal(CommonFunc.GetPlantQualityTextByQuality(2), Label("UIPlantLayer/plantLayerInfo/m_quality"));
		Assert.Equal("150", Label("UIPlantLayer/plantLayerInfo/m_hp"));
		// The reply's balanceInfo with balanceType 2 sets the diamond count, 100 down to 90.
		Assert.Equal(90, Diamonds());
		Assert.Equal(2, SpriteHouseData.getInstance().getUserPlantList()[0].plantInfo.availablePassiveSkillMaxNum);
		// the dialog comes back with the next quality's price
		Assert.Contains("[钻石20]", Label("Dialog_Text(Clone)/UI_Context"));
	}

	[Fact]
	public void AptitudeRefreshShowsItsPriceThenTheNewAptitudeAndBalance()
	{
		Reply("221114", "{\"plantQualityPropertyInfo\":{\"quality\":1,\"plantHp\":160},\"plantAptitudePropertyInfo\":{\"hpAptitude\":10,\"sumAptitude\":30,\"aptitudeGrade\":4},\"balanceInfo\":{\"balanceType\":2,\"balance\":90}}");
		Enter();
		UIPlantLayer layer = PlantScene();
		GameWorld.Run("send UIPlantLayer AptitudeUp");
		Assert.Contains("10钻石", Label("Dialog_Text(Clone)/UI_Context"));
		Assert.Contains("121114 ", Heard("send UIPlantLayer AptitudeUpOk"));
		Assert.Equal("30", Label("UIPlantLayer/plantLayerInfo/m_sumAptitude"));
		// aptitudeGrade 4 from the reply selects the sprite Details_Score_4.
		Assert.Equal("Details_Score_4", GameWorld.Find("UIPlantLayer/plantLayerInfo/m_aptitudeGrade").GetComponent<UISprite>().spriteName);
		Assert.Equal("160", Label("UIPlantLayer/plantLayerInfo/m_hp"));
		// hpAptitude 10 is now the species' full 10, so the point reaches the full radius of 74.
		Assert.Equal(74f, layer.plantLayerInfo.m_star.points[0].offset.y, 3);
		Assert.Equal(90, Diamonds());
	}

	[Fact]
	public void RenameSendsTheNameAndShowsItForFiftyDiamonds()
	{
		Enter();
		UIPlantLayer layer = PlantScene();
		GameWorld.Run("send UIPlantLayer ModifyPlantName", "type UIPlantLayer/m_modifyPlantName/UI_PlantNameInput Rosy");
		Assert.Contains("121128 ModifyPlayerPlantNameReq {\"playerPlantId\":\"p1\",\"nickName\":\"Rosy\"", Heard("send UIPlantLayer/m_modifyPlantName OnModifyPlantName"));
		Assert.Equal("Rosy", Label("UIPlantLayer/plantLayerInfo/m_nick"));
		// Each rename costs 50 diamonds: 100 drops to 50 here and to 0 after the second rename.
		Assert.Equal(50, Diamonds());
		Assert.False(layer.m_modifyPlantName.activeSelf);
		// and again
		GameWorld.Run("send UIPlantLayer ModifyPlantName", "type UIPlantLayer/m_modifyPlantName/UI_PlantNameInput Lily");
		Assert.Contains("\"nickName\":\"Lily\"", Heard("send UIPlantLayer/m_modifyPlantName OnModifyPlantName"));
		Assert.Equal("Lily", Label("UIPlantLayer/plantLayerInfo/m_nick"));
		Assert.Equal(0, Diamonds());
	}

	[Fact]
	public void RenameRefusesAnEmptyOrLongNameAndAShortPurseWithoutSending()
	{
		// 40 diamonds is below the 50-diamond rename price, which sets up the short-purse case.
		Enter(diamonds: 40);
		PlantScene();
		GameWorld.Run("send UIPlantLayer ModifyPlantName");
		// The cases are an empty name, a 13-character name, and a valid name with too few
		// diamonds; none may send 121128, and each must show its own toast.
		foreach (var (name, tip) in new[] { ("", StringInfo.STR_NAME_MUST_NOT_EMPTY), ("Abcdefghijklm", StringInfo.STR_PLANT_NAME_INVALID_TIP), ("Rosy", StringInfo.STR_DIAMOND_NOT_ENOUGH) })
		{
			Assert.DoesNotContain("121128", Heard("type UIPlantLayer/m_modifyPlantName/UI_PlantNameInput " + name, "send UIPlantLayer/m_modifyPlantName OnModifyPlantName"));
			Assert.Equal(StringInfo.getString(tip), Toast());
		}
		Assert.Equal("Plant 1", Label("UIPlantLayer/plantLayerInfo/m_nick"));
	}

	[Fact]
	public void ReleaseSellsTheSelectedPlantAndDropsItFromTheList()
	{
		Enter();
		PlantScene();
		// Node index 1 selects p2, so the trade request below must carry goodsId p2.
		GameWorld.Run("send UIPlantLayer/UIListLayer(Clone)/mListParent/PlantNode(Clone)[1] OnClick", "send UIPlantLayer Captive");
		Assert.Contains("121109 QuickTradeReq {\"goodsId\":\"p2\",\"goodsType\":" + (int)Globe.GOODS_TYPE.GOODS_TYPE_PLANT + ",\"goodsNum\":1", Heard("send UIPlantLayer CaptiveConfirm"));
		// Only p1 remains after the sale.
		Assert.Single(SpriteHouseData.getInstance().getUserPlantList());
		Assert.Equal(StringInfo.getString(StringInfo.STR_CAPTIVE_SUC), Toast());
	}

	[Fact]
	public void QualityAtTheTopOrRefusedByTheServerChangesNothing()
	{
		// The reply carries only an error, so its errorMessage becomes the toast and the plant and
		// diamonds stay as they were.
		Reply("221113", "{\"errorCode\":5,\"errorMessage\":\"no luck\"}");
		Enter();
		PlantScene();
		GameWorld.Run("send UIPlantLayer QualityUp");
		Assert.Contains("121113", Heard("send UIPlantLayer QualityUpOk"));
		Assert.Equal("no luck", Toast());
		Assert.Equal(CommonFunc.GetPlantQualityTextByQuality(1), Label("UIPlantLayer/plantLayerInfo/m_quality"));
		Assert.Equal(100, Diamonds());
		GameWorld.Run("wait 5");
		GameWorld.Run("send UIPlantLayer/UIListLayer(Clone)/mListParent/PlantNode(Clone)[1] OnClick");
		// p2 was seeded at quality 10, and its quality button shows the Details_Btn_4 sprite.
		Assert.Equal("Details_Btn_4", GameWorld.Find("UIPlantLayer/plantLayerInfo/m_QulityUp").GetComponent<UISprite>().spriteName);
		GameWorld.Run("send UIPlantLayer QualityUp");
		Assert.Equal(StringInfo.getString(StringInfo.STR_QUALITY_MAX), Toast());
	}

	[Fact]
	public void EvolutionShowsItsRequirementsThenTurnsThePlantAndSpendsTheMaterial()
	{
		Reply("221115", "{\"playerPlantInfo\":{\"playerPlantId\":\"p1\",\"plantId\":1004,\"nickName\":\"Plant 4\",\"plantIconId\":1004,\"plantLevel\":10,\"plantQualityInfo\":{\"quality\":1,\"plantHp\":200},\"plantAptitudeInfo\":{},\"currentSkillInfoList\":[]},\"balanceInfo\":{\"balanceType\":1,\"balance\":0}}");
		Enter();
		GameWorld.Run("send SpriteHouseMainLayer ShowPlantUpgrade", "wait 0.5");
		// The evolution needs two of Material 1; the seeded five drop to three after evolving, as
		// checked below.
		Assert.Equal("Material 1 x2", Label("UIPlantEvolution(Clone)/evolutionInfoManager/require_3"));
		Assert.Equal(Color.green, GameWorld.Find("UIPlantEvolution(Clone)/evolutionInfoManager/require_1").GetComponent<UILabel>().color);
		Assert.Equal("Plant 4", Label("UIPlantEvolution(Clone)/evolutionInfoManager/right_name"));
		Assert.NotNull(GameWorld.Find("UIPlantEvolution(Clone)/evolutionInfoManager/plantModel_Left/1001(Clone)"));
		// the evolution map: Plant 1, then from level 10 Plant 4
		GameWorld.Run("send UIPlantEvolution(Clone) OnEvolutionMapClicked");
		Assert.Equal(new[] { "Plant 1", "", "LV.1", "Plant 4", "", "LV.10", "", StringInfo.getString(StringInfo.STR_TOBE) }, Labels("UIPlantEvolution(Clone)/evolutionMapManager/parentTransform"));
		Assert.Contains("121115 EvolutionPlantReq {\"playerPlantId\":\"p1\",\"plantEvolutionId\":1", Heard("send UIPlantEvolution(Clone)/evolutionInfoManager OnStartEvolutionClicked"));
		Assert.Equal(1004, SpriteHouseData.getInstance().getUserPlantList()[0].plantInfo.plantId);
		Assert.Equal(3, WarehouseMaterialData.getInstance().getMaterialList()[0].materialInfo.materialNum);
		// The reply's balanceInfo has balanceType 1 with balance 0, which lands in billingMoney
		// instead of diamonds.
		Assert.Equal(0, UserData.getInstance().getPlayerInfo().billingMoney);
		Assert.Equal("Plant 4", Label("UIPlantEvolution(Clone)/succeedTipManager/R_plantName"));
	}

	[Fact]
	public void SkillUpgradeStudyAndEquipReachTheSlots()
	{
		// 221112 answers both skill upgrades and 221111 answers both the study and the equip
		// request, because each file is read again for every request.
		Reply("221112", "{\"upgradeResult\":1,\"balanceInfo\":{\"balanceType\":1,\"balance\":800}}");
		Reply("221111", "{\"balanceInfo\":{\"balanceType\":2,\"balance\":90}}");
		Enter();
		GameWorld.Run("send SpriteHouseMainLayer ShowPlantSkillUpgrade", "wait 0.5", "send UIPlantSkillLayer(Clone)/m_UISkillSlotList0 OnClick", "wait 0.5");
		// Slot 0 holds skill 101; paying with costType 1 raises it to LV.2, and the reply's
		// balanceType 1 balance of 800 shows as the coin count.
		Assert.Contains("121112 UpgradeSkillReq {\"playerPlantId\":\"p1\",\"skillId\":101,\"costType\":1", Heard("send StudyLayer(Clone)/m_upgradeInfo/m_upgrade OnClick"));
		Assert.Equal("LV.2", Label("UIPlantSkillLayer(Clone)/m_UISkillSlotList0/m_skillLevel"));
		Assert.Equal("800", Label("StudyLayer(Clone)/m_balanceCoinNum"));
		GameWorld.Run("send StudyLayer(Clone) StudyClose");
		// the passive slot: study skill 201 paying with its book (the first radio), equip it, then upgrade it
		GameWorld.Run("send UIPlantSkillLayer(Clone)/m_UISkillSlotList1 OnClick", "wait 0.5", "send StudyLayer(Clone)/m_skillListGrid/SkillListItem(Clone) OnClick", "send StudyLayer(Clone)/m_studyInfo/radio1 OnClick");
		string study = Heard("send StudyLayer(Clone)/m_studyInfo/m_studyBtn OnClick");
		// Studying sends operType 1 with consumeType 1, matching the first radio choice.
		Assert.Contains("121111 SkillStudyReq {\"playerPlantId\":\"p1\",\"operType\":1,\"consumeType\":1,\"studySkillId\":201", study);
		Assert.Equal("90", Label("StudyLayer(Clone)/m_balanceDiamondNum"));
		string equip = Heard("send StudyLayer(Clone)/m_upgradeInfo/m_equip OnClick");
		// Equipping the same skill 201 sends operType 2 and replacedSkillId 0, and the slot then
		// shows Skill 4.
		Assert.Contains("121111 SkillStudyReq {\"playerPlantId\":\"p1\",\"operType\":2,\"consumeType\":2,\"studySkillId\":201,\"replacedSkillId\":0", equip);
		Assert.Equal("Skill 4", Label("UIPlantSkillLayer(Clone)/m_UISkillSlotList1/m_plantSkillName"));
		Assert.Contains("\"skillId\":201,\"costType\":1", Heard("send StudyLayer(Clone)/m_upgradeInfo/m_upgrade OnClick"));
		Assert.Equal("LV.2", Label("UIPlantSkillLayer(Clone)/m_UISkillSlotList1/m_skillLevel"));
	}

	[Fact]
	public void MaterialMixSendsTheExchangeAndShowsWhatItGaveAndTheRefreshedStore()
	{
		Enter();
		GameWorld.Run("send SpriteHouseMainLayer ShowPlantMix", "wait 0.5");
		Assert.Equal("Material 2", Label("UIMaterialMix(Clone)/m_newMaterialName"));
		// The seeded list holds Material 2 with the x3 count shown for the mix target.
		Assert.Equal("[F9D615]x3[-]", Label("UIMaterialMix(Clone)/m_materialNum"));
		// the second material, then the first one's roadmap
		GameWorld.Run("send UIMaterialMix(Clone)/UIListLayer(Clone)/mListParent/MaterialNode2(Clone)[1] OnClick");
		Assert.Equal("Material 2", Label("UIMaterialMix(Clone)/m_materialName"));
		GameWorld.Run("send UIMaterialMix(Clone)/UIListLayer(Clone)/mListParent/MaterialNode2(Clone)[0] OnClick", "send UIMaterialMix(Clone) CompoundButtonClick");
		// The roadmap for the first material lists both materials and then a closing placeholder
		// label.
		Assert.Equal(new[] { "Material 1", "Material 2", "敬请期待" }, Labels("UIMaterialMix(Clone)/materialMixMap/m_materialRoadmapParent"));
		Assert.Equal(2, GameWorld.Find("UIMaterialMix(Clone)/materialMixMap/m_materialRoadmapParent").GetComponentsInChildren<UISprite>().Length);
		// the reply (221106) carries update tag 4: the material store is asked for again (221102)
		string heard = Heard("send UIMaterialMix(Clone)/m_okButton OnClick");
		Assert.Contains("121106 ExchangeGoodsReq {\"exchangeId\":1,\"exchangeNum\":1", heard);
		Assert.Contains("121102 GetRepositoryMaterialReq", heard);
		GameWorld.Run("wait 0.5");
		// The result dialog shows the two units received from the exchange.
		Assert.Equal("x2", Label("Dialog_Icon(Clone)/UI_Icon/UI_Number"));
		Transform list = GameWorld.Find("UIMaterialMix(Clone)/UIListLayer(Clone)/mListParent").transform;
		// After the refreshed store arrives, the first two list nodes show counts 1 and 3.
		Assert.Equal(new[] { "1", "3" }, new[] { list.GetChild(0), list.GetChild(1) }.Select(node => node.Find("m_num").GetComponent<UILabel>().text));
	}
}
