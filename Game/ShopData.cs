/*
 * Caches shop products and paging state for four shop tabs, selected by UIShopLayer.SHOP_TYPE.
 * Each tab has one product list, a current page and a maximum page. Callers add items by tab,
 * record the current and maximum pages after each load, and call isNeedUpdate before requesting
 * another page. A type outside the four tabs is ignored by the setters, gives false from
 * isNeedUpdate, and is logged and answered with 0 by getCurrentPage.
 */
using System.Collections.Generic;

using UnityEngine;

using TaltaNex;

public class ShopData
{
	static private ShopData m_instance = null;
	List<ProductInfo> m_ShopPackage = null;
	List<ProductInfo> m_ShopMagicList = null;
	List<ProductInfo> m_ShopMaterialList = null;
	List<ProductInfo> m_ShopHonourList = null;

	int m_packagePage = 0;
	int m_magicPage = 0;
	int m_materialPage = 0;
	int m_hornorPage = 0;

	//最大页数
	int m_packageMaxPage = 0;
	int m_magicMaxPage = 0;
	int m_materialMaxPage = 0;
	int m_hornorMaxPage = 0;
	
	ShopData()
	{
		m_ShopPackage = new List<ProductInfo>();
		m_ShopMagicList= new List<ProductInfo>();
		m_ShopMaterialList= new List<ProductInfo>();
		m_ShopHonourList = new List<ProductInfo>();
	}
	
	static public ShopData getInstance()
	{
		if(m_instance == null)
		{
			m_instance = new ShopData();
		}
		return m_instance;
	}
	
	static public void destroy()
	{
		if(m_instance == null)
		{
			return;
		}
		Debug.Log("ShopData destroy");
		m_instance = null;
	}
	
	/// <summary>
	/// Routes each item through getInstance() rather than this, so on a reference kept across
	/// destroy() the item lands in the newer instance.
	/// </summary>
	public void addInfoById(UIShopLayer.SHOP_TYPE type, ProductInfo info)
	{
		if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_PACKAGE) 
		{
			getInstance().addPackage(info);
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MATERIAL) 
		{
			getInstance().addMaterial(info);
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MAGIC) 
		{
			getInstance().addMagic(info);
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_HORNOR) 
		{
			getInstance().addHonour(info);
		}
	}

	public void addPackage(ProductInfo info)
	{
		m_ShopPackage.Add(info);
	}

	/// <summary>
	/// Returns the live list, so changes a caller makes show up here; the clear methods empty this
	/// same list rather than replacing it.
	/// </summary>
	public List<ProductInfo> getPackageList()
	{
		return m_ShopPackage;
	}

	
	public void clearPackageList()
	{
		m_ShopPackage.Clear();
	}

	public void addMagic(ProductInfo info)
	{
		m_ShopMagicList.Add(info);
	}

	public List<ProductInfo> getMagicList()
	{
		return m_ShopMagicList;
	}

	public void clearMagicList()
	{
		m_ShopMagicList.Clear();
	}

	public void addMaterial(ProductInfo info)
	{
		m_ShopMaterialList.Add(info);
	}

	public List<ProductInfo> getMaterialList()
	{
		return m_ShopMaterialList;
	}

	public void clearMaterialList()
	{
		m_ShopMaterialList.Clear();
	}

	public void addHonour(ProductInfo info)
	{
		m_ShopHonourList.Add(info);
	}

	public List<ProductInfo> getHonourList()
	{
		return m_ShopHonourList;
	}

	public void clearHonourList()
	{
		m_ShopHonourList.Clear();
	}
	
	/// <summary>
	/// Page 0 means nothing has been loaded yet and always asks for data. Otherwise more data is
	/// wanted only while the current page is below the maximum: page 2 of 3 gives true, page 3 of 3
	/// gives false, and page 0 with a maximum of 0 still gives true.
	/// </summary>
	private bool isNeedUpdateByPageAndMaxPage(int mCurrentPage, int maxPage)
	{
		if( mCurrentPage == 0 )
		{
			return true;
		}
		if( mCurrentPage >= maxPage )
		{
			return false;
		}
		return true;
	}
	
	public void setCurrentPage( UIShopLayer.SHOP_TYPE type ,int page )
	{
		if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_PACKAGE) 
		{
			m_packagePage = page;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MATERIAL) 
		{
			m_materialPage = page;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MAGIC) 
		{
			m_magicPage = page;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_HORNOR) 
		{
			m_hornorPage = page;
		}
	}

	public void setMaxPage(UIShopLayer.SHOP_TYPE type, int maxPage )
	{
		if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_PACKAGE) 
		{
			m_packageMaxPage = maxPage;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MATERIAL) 
		{
			m_materialMaxPage = maxPage;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MAGIC) 
		{
			m_magicMaxPage = maxPage;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_HORNOR) 
		{
			m_hornorMaxPage = maxPage;
		}
	}
	public bool isNeedUpdate(UIShopLayer.SHOP_TYPE type)
	{
		if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_PACKAGE) 
		{
			return isNeedUpdateByPageAndMaxPage(m_packagePage, m_packageMaxPage);
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MATERIAL) 
		{
			return isNeedUpdateByPageAndMaxPage(m_materialPage, m_materialMaxPage);
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MAGIC) 
		{
			return isNeedUpdateByPageAndMaxPage(m_magicPage, m_magicMaxPage);
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_HORNOR) 
		{
			return isNeedUpdateByPageAndMaxPage(m_hornorPage, m_hornorMaxPage);
		}
		return false;
	}

	public int getCurrentPage(UIShopLayer.SHOP_TYPE type)
	{
		if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_PACKAGE) 
		{
			return m_packagePage;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MATERIAL) 
		{
			return m_materialPage;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_MAGIC) 
		{
			return m_magicPage;
		}
		else if(type == UIShopLayer.SHOP_TYPE.SHOP_TYPE_HORNOR) 
		{
			return m_hornorPage;
		}
		Debug.Log("###ERROR:getCurrentPage type ="+type);
		return 0;
	}

}
