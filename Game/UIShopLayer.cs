/*
 * Shows one shop category and handles buying from it. InitValue sets the category and fills the
 * grid from ShopData's cached list, and requests pages from the server while ShopData reports that
 * an update is needed. Each product reply appends rows, advances the page and asks for the next
 * page. Clicking a row highlights it and fills the ShopLeftItem panel, and the slider sets the
 * quantity. Purchase sends the selected product and quantity, and the returned balances go to
 * m_balance. Grid child i is taken to show mItemList[i].
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;
using static ToastConfig;

public class UIShopLayer : MonoBehaviour
{
    /// <summary>
    /// SHOP_TYPE_NONE holds until InitValue sets a real type. It maps to no product type and no
    /// title.
    /// </summary>
    public enum SHOP_TYPE
    {
        SHOP_TYPE_PACKAGE = 0,
        SHOP_TYPE_MATERIAL = 1,
        SHOP_TYPE_MAGIC = 2,
        SHOP_TYPE_HORNOR = 3,
        SHOP_TYPE_NONE = 4,
    }

    private List<ProductInfo> mItemList = new List<ProductInfo>();
    /// <summary>
    /// Index into both mItemList and the grid's children. It stays -1 until a row is first
    /// selected.
    /// </summary>
    private int mSelectItem = -1;
    /// <summary>
    /// Quantity to buy. It is reset to 1 whenever a row is highlighted.
    /// </summary>
    private int mCurrentNum = 1;
    /// <summary>
    /// True only while the first page of an empty list is fetched with the waiting indicator shown.
    /// </summary>
    private bool m_isInFirstUpdating;
    /// <summary>
    /// Set by Close so that Purchase does nothing once the layer is closing.
    /// </summary>
    private bool m_isExit;

    public UILabel m_iconNum;
    public UILabel m_diamondNum;
    public UILabel m_honorNum;	
    public GameObject m_balance;	
    
	public ShopLeftItem mShopLeftItem;	
    public UIGrid m_itemParent;
    public UISprite m_shopTitle;
    public UISlider m_slider;

    private SHOP_TYPE m_type = SHOP_TYPE.SHOP_TYPE_NONE;
	
    private void InitBalance(int icon, int diamond, int honor)
    {
		this.m_iconNum.text = CommonFunc.getMoneyShowText(icon);
		this.m_diamondNum.text = CommonFunc.getMoneyShowText(diamond);
		this.m_honorNum.text = CommonFunc.getMoneyShowText(honor);	
    }

    /// <summary>
    /// Updates only the label for the balance's type, then passes the balance to
    /// CommonFunc.ChangeUserBalance.
    /// </summary>
    private void SetBalance(BalanceInfo balance)
    {
        if (balance.balanceType == DataConfig.BALANCE_TYPE_COIN)
        {
            this.m_iconNum.text = CommonFunc.getMoneyShowText(balance.balance);
        }
        else if (balance.balanceType == DataConfig.BALANCE_TYPE_DIAMOND)
        {
            m_diamondNum.text = CommonFunc.getMoneyShowText(balance.balance);
        }
        else if(balance.balanceType == DataConfig.BALANCE_TYPE_HORNOR)
        {
        	m_honorNum.text = CommonFunc.getMoneyShowText(balance.balance);	
        }
        
        CommonFunc.ChangeUserBalance(balance);
    }

    /// <summary>
    /// Does nothing without a valid selection. Otherwise shows the count and the discounted price
    /// times the count, for example 120 x 3 = 360.
    /// </summary>
    private void ChangeItemPriceInfo(int count)
    {
        if (mSelectItem < mItemList.Count && mSelectItem != -1)
        {
                // change current money showed 改变当前钱
        		mShopLeftItem.SetNum(""+count);
                mShopLeftItem.SetTotalPrice(mItemList[mSelectItem].discountProductPrice * count);
        }
    }

    /// <summary>
    /// Maps the slider value to a quantity. With numberOfSteps of 9, each step is 0.125, so 0.25
    /// gives 0.25 / 0.125 + 1 = 3. The value 1.0 is set to 9 directly, which is what the formula
    /// also gives with 9 steps.
    /// </summary>
    private void OnSliderChange()
    {
        if (m_slider.sliderValue != 1.0f)
        {
            mCurrentNum = (int)(m_slider.sliderValue / (1.0f / (m_slider.numberOfSteps - 1.0f)) + 1);
        }
        else
        {
            mCurrentNum = 9;
        }
        ChangeItemPriceInfo(mCurrentNum);
    }

    /// <summary>
    /// Add and Sub move the slider by one step and recompute the quantity with the same formula as
    /// OnSliderChange.
    /// </summary>
    private void Add(GameObject item)
    {
        m_slider.sliderValue += 1.0f / (m_slider.numberOfSteps - 1.0f);
        mCurrentNum = (int)(m_slider.sliderValue / (1.0f / (m_slider.numberOfSteps - 1.0f)) + 1);
    }

    private void Sub(GameObject item)
    {
        m_slider.sliderValue -= 1.0f / (m_slider.numberOfSteps - 1.0f);
        mCurrentNum = (int)(m_slider.sliderValue / (1.0f / (m_slider.numberOfSteps - 1.0f)) + 1);
    }
	

    /// <summary>
    /// Requests the page that ShopData records as current, with a fixed page size and the product
    /// type that matches the shop type. The reply goes to onNetworkResponse or onNetworkFail.
    /// </summary>
    private void UpdateShopData(SHOP_TYPE type,bool showWaiting)
    {
		// send updating data request
        GetProductReq reqContent = new GetProductReq();
        reqContent.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        reqContent.token = UserData.getInstance().getPlayerInfoToken();
        reqContent.pageNo = (byte)ShopData.getInstance().getCurrentPage(type);
        reqContent.pageSize = (byte)Globe.SHOP_ITEMS_GET;

        if (type == SHOP_TYPE.SHOP_TYPE_HORNOR)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_HORNOR;
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_MAGIC)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_TOOLS;
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_MATERIAL)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_MATERIAL;
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_PACKAGE)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_PACKAGE;
        }
        // 发送请求 
        NetworkManager.getInstance().sendRequest((int)NetworkManager.categroyGAME, (int)ECommDef.ECmd.ECOMGAME_CMD_GETPRODUCT,
            reqContent, new NetworkManager.ResponseDelegate(onNetworkResponse),
            new NetworkManager.SendFailDelegate(onNetworkFail));

        if (showWaiting)
        {
            // 等待初始化
            Waiting.ShowWaiting();
        }
    }

    /// <summary>
    /// There are three cases. With no cached items and an update needed, it shows the indicator and
    /// marks the first update. With cached items and an update needed, it shows them, highlights
    /// the first one and fetches more without the indicator. With no update needed, it just shows
    /// the cache.
    /// </summary>
    private void InitShopItem(SHOP_TYPE type)
    {
        ChangeTitleByType(type);

        GetShopList(type);

        // if need update 物品是否需要更新
        if (ShopData.getInstance().isNeedUpdate(type))
        {
            if (mItemList.Count == 0)
            {
                // 等待初始化
                Waiting.ShowWaiting();
                m_isInFirstUpdating = true;
                // 向server发数据更新请求 
                UpdateShopData(type, true);
            }
            else
            {
                InitDataAndShowList(mItemList);
                UpdateHilightItem(0);

                // 向server发数据更新请求 
                UpdateShopData(type, false);
            }
        }
        else
        {
            InitDataAndShowList(mItemList);
            UpdateHilightItem(0);
        }
    }

    /// <summary>
    /// The detail panel stays hidden until InitDataAndShowList finds at least one row.
    /// </summary>
    public void InitValue(SHOP_TYPE type)
    {
    	mShopLeftItem.Hide();
        m_type = type;
        InitShopItem(type);
    }
  
    /// <summary>
    /// Requires a selected item, because mSelectItem indexes mItemList directly. The quantity is
    /// mCurrentNum, sent as a short.
    /// </summary>
    public void Purchase()
    {
    	if (m_isExit)
    		return;
        PurchaseProductReq reqContent = new PurchaseProductReq();
        reqContent.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        reqContent.token = UserData.getInstance().getPlayerInfoToken();
        reqContent.buyNum = (short)mCurrentNum;
		
        if (m_type == SHOP_TYPE.SHOP_TYPE_HORNOR)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_HORNOR;
        }
        else if (m_type == SHOP_TYPE.SHOP_TYPE_MAGIC)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_TOOLS;
        }
        else if (m_type == SHOP_TYPE.SHOP_TYPE_MATERIAL)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_MATERIAL;
        }
        else if (m_type == SHOP_TYPE.SHOP_TYPE_PACKAGE)
        {
            reqContent.productType = (int)ECommDef.PRODUCT_TYPE.PRODUCT_TYPE_PACKAGE;
        }
		
        reqContent.productId = mItemList[mSelectItem].productId;

        // 发送请求 
        NetworkManager.getInstance().sendRequest((int)NetworkManager.categroyGAME, (int)ECommDef.ECmd.ECOMGAME_CMD_PURCHASEPRODUCT,
            reqContent, new NetworkManager.ResponseDelegate(onNetworkResponse),
            new NetworkManager.SendFailDelegate(onNetworkFail));
    	Waiting.ShowWaiting();
    }

    /// <summary>
    /// Awake runs when the prefab is created, before ShowShop calls InitValue, so the layer is
    /// registered and the three balances are shown first. A slider value of 0 matches a quantity of
    /// 1.
    /// </summary>
    void Awake()
    {   
        m_isInFirstUpdating = false;
        mCurrentNum = 1;
        
        LayerManager.getInstance().addLayer(gameObject);
		// 获取当前钱
		int icon = UserData.getInstance().getPlayerInfo().billingMoney;
		int diamond = UserData.getInstance().getPlayerInfo().diamond;
		int honor = UserData.getInstance().getPlayerInfo().honorPoint;
		InitBalance(icon,diamond,honor);
        
        m_slider.sliderValue = 0.0f;
    }

    /// <summary>
    /// Resets the quantity to 1 and redraws the count and total for it.
    /// </summary>
    private void ShowShopItemUIInfo(string content, int price, int productPayType)
    {
        mShopLeftItem.SetDescription(content);
        mShopLeftItem.SetPayType(productPayType);
        mCurrentNum = 1;
        ChangeItemPriceInfo(mCurrentNum);
    }

    /// <summary>
    /// Finds the clicked row's child index and highlights that row. A row not under the grid is
    /// only logged.
    /// </summary>
    private void OnClickItem(GameObject item)
    {
        for (int i = 0; i < m_itemParent.transform.GetChildCount(); i++)
        {
            if (m_itemParent.transform.GetChild(i).gameObject == item)
            {
                UpdateHilightItem(i);
                return;
            }
        }
        print("###ERROR shop OnClickItem not find item");
    }

    /**
	* 按照类型获取道具列表
	*/
    private List<ProductInfo> GetShopList(SHOP_TYPE type)
    {
        // Replaces mItemList with ShopData's list for the type. An unknown type keeps the previous
        // list and is logged.
        if (type == SHOP_TYPE.SHOP_TYPE_HORNOR)
        {
            mItemList = ShopData.getInstance().getHonourList();
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_MAGIC)
        {
            mItemList = ShopData.getInstance().getMagicList();
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_MATERIAL)
        {
            mItemList = ShopData.getInstance().getMaterialList();
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_PACKAGE)
        {
            mItemList = ShopData.getInstance().getPackageList();
        }
        else
        {
            print("####ERROR GetShopList type is error type =" + type);
        }
        return mItemList;
    }

    /// <summary>
    /// Appends rows after those already in the grid. With 10 existing rows and 5 new products, the
    /// new rows are named 10 to 14. Only the first row of an empty grid gets the highlighted
    /// background, and each row's button calls OnClickItem on this object.
    /// </summary>
    private void InitDataAndShowList(List<ProductInfo> itemList)
    {
        int currentId = m_itemParent.transform.GetChildCount();
        for (int i = 0; i < itemList.Count; ++i)
        {
            GameObject item = CommonFunc.CreateGameObjectByPath("Prefab/ShopScene/ShopItem", m_itemParent.transform, new Vector3(0.0f, 0.0f, 0.0f));
            UIButtonMessage btn = item.GetComponent<UIButtonMessage>();
            btn.functionName = "OnClickItem";
            btn.target = gameObject;

            ShopItem itemScript = item.GetComponent<ShopItem>();
            itemScript.SetInfo(itemList[i]);
            
            if (i == 0 && currentId == 0)
            {
                //hilight
                SetItemBg(item,true);
            }
            else
            {
                //hide
                SetItemBg(item,false);
            }
            item.name = ""+(i + currentId);
        }
        // Asks the UIGrid to lay out the new children.
        m_itemParent.repositionNow = true;

        int total = currentId + itemList.Count;
        if (total != 0)
        {
            mShopLeftItem.Show();
        }
    }

    private void ChangeTitleByType(SHOP_TYPE type)
    {
        if (type == SHOP_TYPE.SHOP_TYPE_PACKAGE)
        {
            m_shopTitle.spriteName = "Shop_Text_04";
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_MATERIAL)
        {
            m_shopTitle.spriteName = "Shop_Text_01";
        }
        else if (type == SHOP_TYPE.SHOP_TYPE_MAGIC)
        {
            m_shopTitle.spriteName = "Shop_Text_03";
        }
        else if(type == SHOP_TYPE.SHOP_TYPE_HORNOR)
        {
        	m_shopTitle.spriteName = "Shop_Text_05";
        }
    }

    // 远程数据返回
    void onNetworkResponse(JRCom_Message recvData)
    {
        switch (recvData.head.code)
        {
            case (int)ECommDef.ECmd.ECOMGAME_CMD_GETPRODUCT_RESP:
                {
                    // The indicator is only shown for the first fetch, so replies to background
                    // page fetches leave it alone.
                    if (m_isInFirstUpdating)
                    {
                        // 等待初始化
                        Waiting.HideWaiting();
                    }

                    // shop getproduct response
                    GetProductResp response = (GetProductResp)recvData.message;
                    if (response.errorCode == (int)ECommDef.ClientServerErrorCode.ClientServerErrorCode_ok)
                    {
                        // Page total number
                        ShopData.getInstance().setMaxPage(m_type, response.totalPage);

                        // Page current number
                        int currentPage = ShopData.getInstance().getCurrentPage(m_type);
                        // The total page count is stored and the current page advanced before the
                        // next isNeedUpdate check. Each reply therefore requests the following
                        // page until ShopData reports that no more are needed.
                        ShopData.getInstance().setCurrentPage(m_type, currentPage + 1);

                        for (int i = 0; i < response.prductInfoList.Count; ++i)
                        {
                            ShopData.getInstance().addInfoById(m_type,response.prductInfoList[i]);
                        }

                        // New products go into ShopData first and are then appended to the grid.
                        InitDataAndShowList(response.prductInfoList);

                        if (m_isInFirstUpdating)
                        {
                            if (mItemList.Count > 0)
                            {
                                UpdateHilightItem(0);
                            }
                            m_isInFirstUpdating = false;
                        }

                        if (ShopData.getInstance().isNeedUpdate(m_type))
                        {
                            UpdateShopData(m_type, false);
                        }

                        // Reloads mItemList from ShopData so that it includes the new products,
                        // then selects index 0 if nothing was selected.
                        GetShopList(m_type);

                        if (mItemList.Count > 0 && mSelectItem == -1)
                        {
                            mSelectItem = 0;
                        }
                    }
                    else
                    {
                        Toast.showToast(response.errorMessage, ToastShowLength.longLen);
                    }
                }
                break;

            case (int)ECommDef.ECmd.ECOMGAME_CMD_PURCHASEPRODUCT_RESP:
                {
                    Waiting.HideWaiting();
                    PurchaseProductResp response = (PurchaseProductResp)recvData.message;
                    if (response.errorCode == (int)ECommDef.ClientServerErrorCode.ClientServerErrorCode_ok)
                    {
                        for (int i = 0; i < response.balanceInfoList.Count; ++i)
                        {
                            // Each returned balance is sent to m_balance while that object still
                            // exists. A toast is shown once per balance entry.
                            if (m_balance)
                            	m_balance.SendMessage(Globe.SetBalance, response.balanceInfoList[i]);
							Toast.showToast(StringInfo.STR_PURCHASE_OK, ToastShowLength.longLen);
                        }
                    }
                    else
                    {
                        Toast.showToast(response.errorMessage, ToastShowLength.longLen);
                    }
                }
                break;
        }
    }

    void onNetworkFail(JRCom_Message sendData)
    {
        // Failures are matched by request command. A failed page fetch hides the indicator only
        // during the first update; a failed purchase always hides it.
        switch (sendData.head.code)
        {
            case (int)ECommDef.ECmd.ECOMGAME_CMD_GETPRODUCT:
                {
                    if (m_isInFirstUpdating)
                    {
                        // 等待初始化
                        Waiting.HideWaiting();
                    }
                } break;
            case (int)ECommDef.ECmd.ECOMGAME_CMD_PURCHASEPRODUCT:
                {
                    Waiting.HideWaiting();
                } break;
        }
    }

    private void SetItemBg(GameObject item,bool isHilight)
    {
        ShopItem ui = item.GetComponent<ShopItem>();
        ui.SetBg(isHilight);
    }

    /// <summary>
    /// A repeat of the current selection is ignored. -1 clears the highlight but keeps mSelectItem.
    /// When nothing is selected yet, index 0 is highlighted whatever selectId is. Otherwise the old
    /// row is unhighlighted before the new one is highlighted.
    /// </summary>
    public void UpdateHilightItem(int selectId)
    {
        if (mSelectItem == selectId)
        {
            return;
        }

        if (selectId == -1)
        {
            HilightItem(false);
        }
        else
        {
            if (mSelectItem == -1)
            {
                mSelectItem = 0;
                HilightItem(true);
            }
            else
            {
                HilightItem(false);
                mSelectItem = selectId;
                HilightItem(true);
            }
        }
    }

    /// <summary>
    /// Acts on the grid child at mSelectItem. Highlighting it also fills the detail panel from
    /// mItemList at the same index and resets the slider to 0.
    /// </summary>
    private void HilightItem(Boolean hilight)
    {
        if (mSelectItem == -1)
        {
            return;
        }
        for (int i = 0; i < m_itemParent.transform.GetChildCount(); i++)
        {
            if (i == mSelectItem)
            {
                GameObject item = m_itemParent.transform.GetChild(i).gameObject;
                if (m_itemParent.transform.GetChild(i))
                {
                    SetItemBg(item,hilight);
                    if (hilight)
                    {
                        ShowShopItemUIInfo(mItemList[i].productDetailDescrption, mItemList[i].discountProductPrice, mItemList[i].productPayType);
                        m_slider.sliderValue = 0.0f;
                        mShopLeftItem.SetTitle(mItemList[i].productName);
                    }
                }
                return;
            }
        }
    }

    private void Close()
    {
    	// Set before Destroy, which Unity carries out at the end of the frame, so a Purchase call
    	// in the meantime is ignored.
    	m_isExit = true;
		LayerManager.removeLayer(gameObject);
        Destroy(this.gameObject);
    }
}
