using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class WarehouseShopTests
{
	// what the warehouse prefab's inspector joins and its view file cannot: the tabs and the grid report to the
	// warehouse, the tabs show their grids
	static Warehouse Open()
	{
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("UIContinueLoginLayer(Clone)") == null);
		GameWorld.Run("send MainMenuUI OnWarhouseClicked");
		Warehouse w = GameWorld.Find("WarehouseLayer(Clone)").GetComponent<Warehouse>();
		w.m_group.m_Target = w.m_listGroup.m_Target = w.gameObject;
		w.m_group.m_CallbackName = "OnTabChange";
		w.m_listGroup.m_CallbackName = "OnClickItem";
		for (int i = 0; i < 3; i++)
		{
			MenuGroupItem tab = new GameObject("tab" + i).AddComponent<MenuGroupItem>();
			tab.transform.parent = w.m_group.transform;
			tab.m_menuGroup = w.m_group;
			tab.m_index = i;
			w.m_group.m_MenuGroup.Add(tab.gameObject);
		}
		Sell sell = w.mSell;
		sell.m_slide.name = "Slide";
		sell.m_slide.transform.parent = sell.transform.FindChild("Panel");
		sell.m_slide.mReceiver = new[] { sell.gameObject };
		return w;
	}

	[Fact]
	public void ExploreShop()
	{
		GameWorld.ToMainMenu();
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("UIContinueLoginLayer(Clone)") == null);
		GameWorld.Load("ShopEntry");
		GameWorld.Run("wait 1", "send ShopEntry OnMagicShopClicked");
		UIShopLayer shop = GameWorld.Find("ShopLayer(Clone)").GetComponent<UIShopLayer>();
		shop.m_slider.numberOfSteps = 9;
		shop.m_slider.eventReceiver = shop.m_balance = shop.gameObject;
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("screen", "send ShopLayer(Clone) Add", "send ShopLayer(Clone) Add", "screen", "send ShopLayer(Clone) Purchase");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("wait 1", "screen", "send ShopLayer(Clone) Close", "send ShopEntry OnExitClicked");
		GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene");
		GameWorld.Run("wait 1", "screen");
	}

	[Fact]
	public void Explore()
	{
		string initial = Path.Combine(GameWorld.ServerData, "221607.json"), saved = File.ReadAllText(initial);
		JsonNode info = JsonNode.Parse(saved);
		info["magicInfoList"] = JsonNode.Parse("[{\"magicInfo\":{\"magicId\":3001,\"magicIconId\":3001,\"magicType\":1,\"magicSellPrice\":20},\"magicNum\":5}]");
		info["playerPackageInfoList"] = JsonNode.Parse("[{\"packageInfo\":{\"packageId\":8001,\"packageName\":\"Gift Package 1\",\"packageIconId\":8001,\"quality\":1,\"packageDesc\":\"Gift Package 1 desc\"},\"packageNum\":1}]");
		info["materialInfoList"] = JsonNode.Parse("[{\"materiallnfo\":{\"materialId\":5001,\"materialSellPrice\":10,\"materialIconId\":5001},\"materialNum\":3}]");
		File.WriteAllText(initial, info.ToJsonString());
		try
		{
			GameWorld.Load("LoginScene");
			GameWorld.ToMainMenu();
		}
		finally { File.WriteAllText(initial, saved); }
		Warehouse w = Open();
		System.Console.WriteLine("=== USE PACKAGE");
		GameWorld.Run("send WarehouseLayer(Clone) Use");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("send Dialog_Icon(Clone) onBtnClicked", "wait 1", "screen");
		System.Console.WriteLine("=== MAGIC");
		GameWorld.Run("send WarehouseLayer(Clone)/mItemParent0/1 OnClick", "send WarehouseLayer(Clone) Use");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("wait 1", "screen");
		System.Console.WriteLine("=== SELL");
		GameWorld.Run("send Dialog_Text(Clone) onOneClicked", "send WarehouseLayer(Clone)/mItemParent0/1 OnClick", "send WarehouseLayer(Clone) Sell", "send WarehouseLayer(Clone)/mSell Add", "send WarehouseLayer(Clone)/mSell Add", "screen", "send WarehouseLayer(Clone)/mSell RealSell");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("wait 1", "screen");
		System.Console.WriteLine("=== UNLOCK");
		w.mItemParent[0].transform.GetChild(21).gameObject.SendMessage("OnClick");
		GameWorld.Run("screen", "send Dialog_Text(Clone) onTwoeClicked");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("wait 1", "screen");
		System.Console.WriteLine("=== MATERIAL");
		GameWorld.Run("send WarehouseLayer(Clone)/m_group/tab1 OnClick", "screen", "send WarehouseLayer(Clone) Sell", "send WarehouseLayer(Clone)/mSell RealSell");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("wait 1", "screen");
		System.Console.WriteLine("=== TEMP");
		GameWorld.Run("send WarehouseLayer(Clone)/m_group/tab2 OnClick");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("screen", "send WarehouseLayer(Clone) Take");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("wait 1", "screen");
	}
}
