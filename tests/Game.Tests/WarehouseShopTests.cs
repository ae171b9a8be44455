using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The warehouse and the shop, from the main menu through the servers' stand-in.
public class WarehouseShopTests
{
	static string Label(string path) => GameWorld.Find(path).GetComponent<UILabel>().text;

	static void Settle() => GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("UIContinueLoginLayer(Clone)") == null);

	[Fact]
	public void WarehouseOpensUsesSellsUnlocksAndTakes()
	{
		// a player who holds a gift package, 5 skill books, 3 of Material 1 and 4 of Material 2
		string initial = Path.Combine(GameWorld.ServerData, "221607.json"), saved = File.ReadAllText(initial);
		JsonNode info = JsonNode.Parse(saved);
		info["playerPackageInfoList"] = JsonNode.Parse("[{\"packageInfo\":{\"packageId\":8001,\"packageName\":\"Gift Package 1\",\"packageIconId\":8001,\"quality\":1,\"packageDesc\":\"Gift Package 1 desc\"},\"packageNum\":1}]");
		info["magicInfoList"] = JsonNode.Parse("[{\"magicInfo\":{\"magicId\":3001,\"magicIconId\":3001,\"magicType\":1,\"magicSellPrice\":20},\"magicNum\":5}]");
		info["materialInfoList"] = JsonNode.Parse("[{\"materiallnfo\":{\"materialId\":5001,\"materialSellPrice\":10,\"materialIconId\":5001},\"materialNum\":3},{\"materiallnfo\":{\"materialId\":5002,\"materialSellPrice\":15,\"materialIconId\":5002},\"materialNum\":4}]");
		File.WriteAllText(initial, info.ToJsonString());
		try
		{
			GameWorld.Load("LoginScene");
			GameWorld.ToMainMenu();
		}
		finally { File.WriteAllText(initial, saved); }
		Settle();
		GameWorld.Run("send MainMenuUI OnWarhouseClicked");
		Assert.Equal("Gift Package 1", Label("WarehouseLayer(Clone)/m_warehouseLeftItem/mNameLabel"));

		// open the gift package: the goods it held and the new coin balance
		GameWorld.Run("send WarehouseLayer(Clone)/m_warehouseLeftItem/m_magicUseBtn OnClick");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Dialog_Icon(Clone)") != null));
		Assert.Equal("x2", Label("Dialog_Icon(Clone)/UI_Icon/UI_Number"));
		Assert.Equal("1500", Label("WarehouseLayer(Clone)/m_warehouseLeftItem/m_coinNum"));
		GameWorld.Run("send Dialog_Icon(Clone)/UI_OK_Btn OnClick");
		Settle();

		// use a magic: its effect, then the list comes back with the magic still selected (the refreshed store, 221101, has no package)
		GameWorld.Run("send WarehouseLayer(Clone)/mItemParent0/0 OnClick", "send WarehouseLayer(Clone)/m_warehouseLeftItem/m_magicUseBtn OnClick");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Dialog_Text(Clone)") != null));
		Assert.Equal("Skill Book 1 used", Label("Dialog_Text(Clone)/UI_Context"));
		GameWorld.Run("send Dialog_Text(Clone)/UI_OneBtn_Group/UI_OneBtn_Center OnClick");
		Settle();
		Assert.Equal("Skill Book 1", Label("WarehouseLayer(Clone)/m_warehouseLeftItem/mNameLabel"));

		// sell 3 of 5 with the slider: 3 x 20 coins shown, the new balance, the dialog stays for the other 2
		GameWorld.Run("send WarehouseLayer(Clone)/m_warehouseLeftItem/m_magicSellBtn OnClick", "send WarehouseLayer(Clone)/mSell Add", "send WarehouseLayer(Clone)/mSell Add");
		Assert.Equal("x 60", Label("WarehouseLayer(Clone)/mSell/m_num"));
		GameWorld.Run("send WarehouseLayer(Clone)/mSell RealSell");
		Assert.True(GameWorld.Until(() => Label("WarehouseLayer(Clone)/m_warehouseLeftItem/m_coinNum") == "1060"));
		Assert.Equal(0.5f, GameWorld.Find("WarehouseLayer(Clone)/mSell/Panel/Slide/Progress Bar").GetComponent<UISlider>().sliderValue);
		GameWorld.Run("send WarehouseLayer(Clone)/mSell HideSell");
		Settle();

		// a locked cell: 20 unlocked, the 22nd clicked buys cells 21 and 22 (cap_repository_unlock: 21 + 22 diamonds)
		GameWorld.Run("send WarehouseLayer(Clone)/mItemParent0/WarehouseItem(Clone)[20] OnClick");
		Assert.Contains("43", Label("Dialog_Text(Clone)/UI_Context"));
		GameWorld.Run("send Dialog_Text(Clone)/UI_TwoBtn_Group/UI_TwoBtn_Right OnClick");
		Assert.True(GameWorld.Until(() => Label("WarehouseLayer(Clone)/m_warehouseLeftItem/m_diamondNum") == "97"));

		// the material tab: the second material, 2 of 4 sold with the slider
		GameWorld.Run("send WarehouseLayer(Clone)/m_group/m_MenuGroup1 OnClick", "send WarehouseLayer(Clone)/mItemParent1/WarehouseItem(Clone)[1] OnClick");
		Assert.Equal("Material 2", Label("WarehouseLayer(Clone)/m_warehouseLeftItem/mNameLabel"));
		GameWorld.Run("send WarehouseLayer(Clone)/m_warehouseLeftItem/m_materialSellBtn OnClick", "send WarehouseLayer(Clone)/mSell Add");
		Assert.Contains("121109 QuickTradeReq {\"goodsId\":\"5002\",\"goodsType\":5,\"goodsNum\":2", PlantTests.Heard("send WarehouseLayer(Clone)/mSell RealSell"));
		GameWorld.Run("send WarehouseLayer(Clone)/mSell HideSell");

		// the temporary store: its first page, then take the good
		GameWorld.Run("send WarehouseLayer(Clone)/m_group/m_MenuGroup2 OnClick");
		Assert.True(GameWorld.Until(() => Label("WarehouseLayer(Clone)/m_warehouseLeftItem/mNameLabel") == "Material 1"));
		GameWorld.Run("send WarehouseLayer(Clone)/m_warehouseLeftItem/m_tempTakeBtn OnClick");
		// (the sell's toast may still show: it came with the refreshed store)
		Assert.True(GameWorld.Until(() => GameWorld.Find("Toast(Clone)/UI_ToastText") != null && Label("Toast(Clone)/UI_ToastText") == StringInfo.getString(StringInfo.STR_TAKE_SUC)));
		GameWorld.Run("send WarehouseLayer(Clone) Close", "wait 3");
	}

	[Fact]
	public void ShopBuysTheCountChosenAndExitsToTheMainMenu()
	{
		GameWorld.ToMainMenu();
		Settle();
		GameWorld.Run("send MenuMenu3DOnClick ShowShop");
		Assert.True(GameWorld.Until(() => GameWorld.Find("ShopEntry") != null));
		// the magic shop lists two products
		string products = Path.Combine(GameWorld.ServerData, "221116.json"), saved = File.ReadAllText(products);
		JsonNode list = JsonNode.Parse(saved);
		list["prductInfoList"].AsArray().Add(JsonNode.Parse("{\"productId\":2,\"productName\":\"Elf Ball 1\",\"productDetailDescrption\":\"Elf Ball 1 desc\",\"productPayType\":2,\"discountProductPrice\":5,\"productIconId\":6041,\"productType\":3}"));
		File.WriteAllText(products, list.ToJsonString());
		try
		{
			GameWorld.Run("send ShopEntry OnMagicShopClicked");
			Assert.True(GameWorld.Until(() => GameWorld.Find("ShopLayer(Clone)/m_itemParent/1") != null));
		}
		finally { File.WriteAllText(products, saved); }
		Assert.Equal("Skill Book 1", Label("ShopLayer(Clone)/mShopLeftItem/m_title"));

		// the second product, 3 of it with the slider: 3 x 5 diamonds, then the balance in the shop and the main menu
		GameWorld.Run("send ShopLayer(Clone)/m_itemParent/1 OnClick", "send ShopLayer(Clone) Add", "send ShopLayer(Clone) Add");
		Assert.Equal("Elf Ball 1", Label("ShopLayer(Clone)/mShopLeftItem/m_title"));
		Assert.Equal("15", Label("ShopLayer(Clone)/mShopLeftItem/mTotalPriceAltas"));
		Assert.Contains("121117 PurchaseProductReq {\"productId\":2,\"productType\":3,\"buyNum\":3", PlantTests.Heard("send ShopLayer(Clone)/Purchase OnClick"));
		Assert.Equal("76", Label("ShopLayer(Clone)/m_diamondNum"));
		Assert.Equal(StringInfo.STR_PURCHASE_OK, Label("Toast(Clone)/UI_ToastText"));

		GameWorld.Run("send ShopLayer(Clone) Close", "send ShopEntry OnExitClicked");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene" && GameWorld.Find("MainMenuUI") != null));
		GameWorld.Run("wait 1");
		Assert.Equal("76", Label("MainMenuUI/UI_PlayerDiamod"));
	}
}
