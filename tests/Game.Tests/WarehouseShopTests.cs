using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The warehouse and the shop (JOBS 2.E), from the main menu through the servers' stand-in.
public class WarehouseShopTests
{
	static string Label(string path) => GameWorld.Find(path).GetComponent<UILabel>().text;

	static void Settle() => GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("UIContinueLoginLayer(Clone)") == null);

	// what the warehouse prefab's inspector joins and its view file cannot: the tabs and the grid report to the
	// warehouse, the sell dialog's slider sits at Panel/Slide and reports to the dialog
	static Warehouse OpenWarehouse()
	{
		Settle();
		GameWorld.Run("send MainMenuUI OnWarhouseClicked");
		Warehouse w = GameWorld.Find("WarehouseLayer(Clone)").GetComponent<Warehouse>();
		w.m_listGroup.m_Target = w.gameObject;
		w.m_listGroup.m_CallbackName = "OnClickItem";
		GameWorld.Tabs(w.m_group, w.gameObject, "OnTabChange", 3);
		w.mSell.m_slide.name = "Slide";
		w.mSell.m_slide.transform.parent = w.mSell.transform.FindChild("Panel");
		w.mSell.m_slide.mReceiver = new[] { w.mSell.gameObject };
		return w;
	}

	[Fact]
	public void WarehouseOpensUsesSellsUnlocksAndTakes()
	{
		// a player who holds a gift package, 5 skill books and 3 materials
		string initial = Path.Combine(GameWorld.ServerData, "221607.json"), saved = File.ReadAllText(initial);
		JsonNode info = JsonNode.Parse(saved);
		info["playerPackageInfoList"] = JsonNode.Parse("[{\"packageInfo\":{\"packageId\":8001,\"packageName\":\"Gift Package 1\",\"packageIconId\":8001,\"quality\":1,\"packageDesc\":\"Gift Package 1 desc\"},\"packageNum\":1}]");
		info["magicInfoList"] = JsonNode.Parse("[{\"magicInfo\":{\"magicId\":3001,\"magicIconId\":3001,\"magicType\":1,\"magicSellPrice\":20},\"magicNum\":5}]");
		info["materialInfoList"] = JsonNode.Parse("[{\"materiallnfo\":{\"materialId\":5001,\"materialSellPrice\":10,\"materialIconId\":5001},\"materialNum\":3}]");
		File.WriteAllText(initial, info.ToJsonString());
		try
		{
			GameWorld.Load("LoginScene");
			GameWorld.ToMainMenu();
		}
		finally { File.WriteAllText(initial, saved); }
		Warehouse w = OpenWarehouse();
		Assert.Equal("Gift Package 1", Label("WarehouseLayer(Clone)/m_warehouseLeftItem/mNameLabel"));

		// open the gift package: the goods it held and the new coin balance
		GameWorld.Run("send WarehouseLayer(Clone) Use");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Dialog_Icon(Clone)") != null));
		Assert.Equal("x2", Label("Dialog_Icon(Clone)/UI_Icon/UI_Number"));
		Assert.Equal("1500", Label("WarehouseLayer(Clone)/m_warehouseLeftItem/m_coinNum"));
		GameWorld.Run("send Dialog_Icon(Clone) onBtnClicked");
		Settle();

		// use a magic: its effect, then the list comes back with the magic still selected (the refreshed store, 221101, has no package)
		GameWorld.Run("send WarehouseLayer(Clone)/mItemParent0/0 OnClick", "send WarehouseLayer(Clone) Use");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Dialog_Text(Clone)") != null));
		Assert.Equal("Skill Book 1 used", Label("Dialog_Text(Clone)/UI_Context"));
		GameWorld.Run("send Dialog_Text(Clone) onOneClicked");
		Settle();
		Assert.Equal("Skill Book 1", Label("WarehouseLayer(Clone)/m_warehouseLeftItem/mNameLabel"));

		// sell 3 of 5 with the slider: 3 x 20 coins shown, the new balance, the dialog stays for the other 2
		GameWorld.Run("send WarehouseLayer(Clone) Sell", "send WarehouseLayer(Clone)/mSell Add", "send WarehouseLayer(Clone)/mSell Add");
		Assert.Equal("x 60", Label("WarehouseLayer(Clone)/mSell/m_num"));
		GameWorld.Run("send WarehouseLayer(Clone)/mSell RealSell");
		Assert.True(GameWorld.Until(() => Label("WarehouseLayer(Clone)/m_warehouseLeftItem/m_coinNum") == "1060"));
		Assert.Equal(0.5f, GameWorld.Find("WarehouseLayer(Clone)/mSell/Panel/Slide/Progress Bar").GetComponent<UISlider>().sliderValue);
		GameWorld.Run("send WarehouseLayer(Clone)/mSell HideSell");
		Settle();

		// a locked cell: 20 unlocked, the 22nd clicked buys cells 21 and 22 (cap_repository_unlock: 21 + 22 diamonds)
		w.mItemParent[0].transform.GetChild(21).gameObject.SendMessage("OnClick");
		Assert.Contains("43", Label("Dialog_Text(Clone)/UI_Context"));
		GameWorld.Run("send Dialog_Text(Clone) onTwoeClicked");
		Assert.True(GameWorld.Until(() => Label("WarehouseLayer(Clone)/m_warehouseLeftItem/m_diamondNum") == "97"));

		// the temporary store: its first page, then take the good
		GameWorld.Run("send WarehouseLayer(Clone)/m_group/tab2 OnClick");
		Assert.True(GameWorld.Until(() => Label("WarehouseLayer(Clone)/m_warehouseLeftItem/mNameLabel") == "Material 1"));
		GameWorld.Run("send WarehouseLayer(Clone) Take");
		// (the sell's toast may still show: it came with the refreshed store)
		Assert.True(GameWorld.Until(() => GameWorld.Find("Toast(Clone)/UI_ToastText") != null && Label("Toast(Clone)/UI_ToastText") == StringInfo.getString(StringInfo.STR_TAKE_SUC)));
		GameWorld.Run("send WarehouseLayer(Clone) Close", "wait 3");
	}

	[Fact]
	public void ShopBuysTheCountChosenAndExitsToTheMainMenu()
	{
		GameWorld.ToMainMenu();
		Settle();
		GameWorld.Load("ShopEntry");
		GameWorld.Run("send ShopEntry OnMagicShopClicked");
		// the inspector's slider: 9 steps, reporting to the shop layer, which also takes the balances
		UIShopLayer shop = GameWorld.Find("ShopLayer(Clone)").GetComponent<UIShopLayer>();
		shop.m_slider.numberOfSteps = 9;
		shop.m_slider.eventReceiver = shop.m_balance = shop.gameObject;
		Assert.True(GameWorld.Until(() => GameWorld.Find("ShopLayer(Clone)/m_itemParent/0") != null));
		Assert.Equal("Skill Book 1", Label("ShopLayer(Clone)/mShopLeftItem/m_title"));

		GameWorld.Run("send ShopLayer(Clone) Add", "send ShopLayer(Clone) Add");
		Assert.Equal("24", Label("ShopLayer(Clone)/mShopLeftItem/mTotalPriceAltas"));
		GameWorld.Run("send ShopLayer(Clone) Purchase");
		Assert.True(GameWorld.Until(() => Label("ShopLayer(Clone)/m_diamondNum") == "76"));
		Assert.Equal(StringInfo.STR_PURCHASE_OK, Label("Toast(Clone)/UI_ToastText"));

		GameWorld.Run("send ShopLayer(Clone) Close", "send ShopEntry OnExitClicked");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene" && GameWorld.Find("MainMenuUI") != null));
		GameWorld.Run("wait 1");
	}
}
