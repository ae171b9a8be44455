/*
 * Entry screen of the item shop. On Start it registers with LayerManager and adds a guide step for
 * its cameras. Each shop button creates a ShopLayer prefab for one shop type, and exit unregisters
 * the layer and loads the main menu scene.
 */
using System.Collections.Generic;

using UnityEngine;
using TaltaNex.Communion;

/**
 * 道具商店
 * 
 */
public class ShopEntry : MonoBehaviour
{
    public List<Camera> m_cameralist;
	void Start()
	{
		
		// 注册ui层
		LayerManager.getInstance().addLayer(gameObject);  
		
		//guide
		GuideManager.getInstance().AddStep(m_cameralist);
	}

    void Update()
    {

    }
	
    void OnExitClicked(GameObject go)
    {
		LayerManager.removeLayer(gameObject);
        CommonFunc.LoadNewLevel("MainMenuScene");
    }

    void OnMagicShopClicked(GameObject go)
    {
		ShowShop(UIShopLayer.SHOP_TYPE.SHOP_TYPE_MAGIC);		
    }

    void OnMaterialShopClicked(GameObject go)
    {
		ShowShop(UIShopLayer.SHOP_TYPE.SHOP_TYPE_MATERIAL);
    }

    void OnPackageShopClicked(GameObject go)
    {
		ShowShop(UIShopLayer.SHOP_TYPE.SHOP_TYPE_PACKAGE);
    }
	
	void OnHonorShopClicked(GameObject go)
	{
		ShowShop(UIShopLayer.SHOP_TYPE.SHOP_TYPE_HORNOR);	
	}
	
	/// <summary>
	/// InitValue is called right after the prefab is created at the origin with no parent.
	/// </summary>
	void ShowShop(UIShopLayer.SHOP_TYPE type)
	{
		Vector3 position = new Vector3(0, 0, 0);
		GameObject layer = CommonFunc.CreateGameObjectByPath("Prefab/ShopScene/ShopLayer",null, position);
		UIShopLayer ui = layer.GetComponent<UIShopLayer>();
		ui.InitValue(type);
	}
}
