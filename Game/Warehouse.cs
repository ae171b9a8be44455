/*
 * Drives a three-tab storage screen: a magic tab that lists gift packages followed by magic items,
 * a material tab, and a temporary tab whose goods arrive from the game server one page at a time.
 * On each tab change the grid is cleared and WaitingNetUpdate runs. It builds the list from the
 * cached singleton data, or, when that data is DIRTY, shows a waiting indicator and lets Update
 * poll until the data is CLEAN. Magic and material grids are filled in a fixed order: occupied
 * slots, then idle slots up to the unlocked count, then locked slots up to
 * Globe.WAREHOUSE_MAX_ITEMS, so each slot's m_index equals its position. Use, sell, take and
 * unlock actions send requests whose replies all arrive in onNetworkResponse, which updates
 * balances and then rebuilds or patches the list. mSelectIdx carries the selected slot between
 * these calls, and m_packageId, m_magicId and m_materialId carry the item to reselect after a
 * rebuild.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// MonoBehaviour on the screen's root object. Start registers that object with LayerManager, and
/// Close unregisters and destroys it.
/// </summary>
public class Warehouse : MonoBehaviour
{
    /// <summary>
    /// Caption labels; Start fills them with localized strings.
    /// </summary>
    public UILabel UILabel_sell;
    public UILabel UILabel_use;
    public UILabel UILabel_ownedNum;

    /// <summary>
    /// Sell popup. Start deactivates it, ShowSell and HideSell toggle it, and a successful
    /// QuickTradeResp calls its SellOK.
    /// </summary>
    public Sell mSell;
    /// <summary>
    /// Gift packages on the magic tab. They take slots 0..Count-1 ahead of the magic items, so
    /// magic slot i reads m_MagicList[i - mPlayerPackageInfoList.Count] everywhere in this class.
    /// </summary>
    private List<PlayerPackageInfo> mPlayerPackageInfoList = new List<PlayerPackageInfo>();
    private List<user_magic> m_MagicList = new List<user_magic>();
    /// <summary>
    /// Temp goods gathered from paged responses; reassigned from WarehouseTempleteData after every
    /// change so it matches the grid.
    /// </summary>
    private List<TempGoodsInfo> m_TempList = new List<TempGoodsInfo>();
    private List<user_material> m_MaterialList = new List<user_material>();
    /// <summary>
    /// Icon, name, count and sell price of the selected magic or material, filled by OnClickItem.
    /// It is not cleared when a package or temp slot is selected.
    /// </summary>
    private WarehouseItemInfo m_currentItem;

    public WarehouseItemInfo GetCurrentWarehouseItem()
    {
        return m_currentItem;
    }

    public void SetCurrentWarehouseItem(WarehouseItemInfo item)
    {
        m_currentItem = item;
    }

    /// <summary>
    /// Passed to GuideManager.AddStep when the magic tab is built from clean data.
    /// </summary>
    public List<Camera> m_cameralist;
    /// <summary>
    /// Tab selector. GetSelectItem is compared against TAB_MAGIC, TAB_MATERIAL and TAB_TEMP
    /// throughout the class.
    /// </summary>
    public MenuGroup m_group;
    /// <summary>
    /// Holds every slot object of the visible grid. Its m_MenuGroup list order must match each
    /// slot's m_index, so it is cleared before any rebuild.
    /// </summary>
    public MenuGroup m_listGroup;
    /// <summary>
    /// Which cached data set Update is waiting on to become CLEAN; UPDATECONTENTTYPE_NONE means no
    /// wait is pending.
    /// </summary>
    private enum UpdateContentType
    {
        MAGIC,
        MATERIAL,
        TEMP,
        UPDATECONTENTTYPE_NONE
    }
    /// <summary>
    /// Set after a successful sell. When Update next sees the refreshed data CLEAN, it plays a
    /// sound and shows the sell-OK toast once, then clears the flag.
    /// </summary>
    private bool m_isInSelling;
    public WarehouseLeftItem m_warehouseLeftItem;
    /// <summary>
    /// One grid per tab, indexed by the TAB_* values.
    /// </summary>
    public UIGrid[] mItemParent;
    /// <summary>
    /// Objects that receive balance updates through SetUIBalance.
    /// </summary>
    public List<GameObject> m_balance;

    /// <summary>
    /// Ids remembered before a list rebuild so the same item can be reselected. -1 means none, and
    /// each is set back to -1 once used.
    /// </summary>
    private int m_magicId = -1;
    private int m_packageId = -1;
    private int m_materialId = -1;
    /// <summary>
    /// Pending unlock stored by OnClickLock and sent by PurchaseGridOk. The grid count is also read
    /// by UnlockGridResp to know how many slots to convert.
    /// </summary>
    private int m_pursechaseGridsNum;
    private int m_pursechaseType;

    private UpdateContentType updateContentType = UpdateContentType.UPDATECONTENTTYPE_NONE;

    /// <summary>
    /// Locked slots of the visible tab; emptied whenever that tab's children are destroyed.
    /// </summary>
    private List<GameObject> mLockList = new List<GameObject>();
    /// <summary>
    /// Selected slot index in the visible grid, or -1 for none. On the magic tab, indexes below the
    /// package count are packages.
    /// </summary>
    private int mSelectIdx = -1;
    /// <summary>
    /// Unlocked slot count per tab. -1 means not yet read; the Init methods then load it from the
    /// tab's data singleton.
    /// </summary>
    private int mUnlockMagicGridsNum = -1;
    private int mUnlockMaterialGridsNum = -1;
    /// <summary>
    /// Set by SendSellReq for both magic and material sells. When true, QuickTradeResp remembers
    /// the id of the item one slot earlier for reselection.
    /// </summary>
    private bool ifLastMagicNull = false;

    /// <summary>
    /// Writes the count to this screen's field and to the tab's data singleton, so a later Init
    /// that finds -1 reads back the same value. On the temp tab nothing is stored.
    /// </summary>
    private void SetCurrentUnLockGridsNum(int num)
    {
        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            mUnlockMagicGridsNum = num;
            WarehouseMagicData.getInstance().SetUnlockGridsNum(num);
        }
        else if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            mUnlockMaterialGridsNum = num;
            WarehouseMaterialData.getInstance().SetUnlockGridsNum(num);
        }
    }

    /// <summary>
    /// Returns 0 on the temp tab, and -1 on the other tabs before the count has been loaded.
    /// </summary>
    private int GetCurrentUnlockGridsNum()
    {
        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            return mUnlockMagicGridsNum;
        }
        else if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            return mUnlockMaterialGridsNum;
        }
        return 0;
    }

    /// <summary>
    /// Counts occupied slots on the visible tab: packages plus magic items, materials, or temp
    /// goods. A count above the unlocked limit only prints a message; it is still returned, and
    /// CreateIdle then adds no idle slots.
    /// </summary>
    private int GetNotIdleNum()
    {
        int num = 0;
        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            num = m_MagicList.Count + mPlayerPackageInfoList.Count;
        }
        else if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            num = m_MaterialList.Count;
        }
        else
        {
            num = m_TempList.Count;
        }

        if (m_group.GetSelectItem() != TAB_TEMP)
        {
            if (num > GetCurrentUnlockGridsNum())
            {
                print("player have " + num + ",and > the limit " + GetCurrentUnlockGridsNum());
            }
        }
        else
        {
        }
        return num;
    }

    /// <summary>
    /// Creates one empty slot at position idx. It uses the same prefab, offset and m_MenuGroup
    /// registration as occupied slots, so indexes stay aligned, and it is marked Idle with mNoPress
    /// set.
    /// </summary>
    private void CreateIdleItem(Transform itemParent, int idx)
    {
        GameObject goods = CommonFunc.CreateGameObjectByPath("Prefab/WarehouseLayer/WarehouseItem", itemParent, new Vector3(0, 0, -2));
        WarehouseItem warehouseItem = goods.GetComponent<WarehouseItem>();
        warehouseItem.Idle();
        MenuGroupItem menuGroupItem = goods.GetComponent<MenuGroupItem>();
        menuGroupItem.m_menuGroup = m_listGroup;
        menuGroupItem.m_index = idx;
        menuGroupItem.mNoPress = true;
        m_listGroup.m_MenuGroup.Add(goods);
    }

    private void CreateIdle(Transform itemParent)
    {
        int totalIdleCount = GetNotIdleNum();
        // Example: with 3 packages, 2 magic items and 10 unlocked slots, idle slots go at indexes
        // 5..9.
        for (int i = totalIdleCount; i < GetCurrentUnlockGridsNum(); i++)
        {
            CreateIdleItem(itemParent, i);
        }
    }

    /// <summary>
    /// Pads the temp grid with idle slots from num up to 9. A num of 9 or more creates none; num 4
    /// creates slots 4..8.
    /// </summary>
    private void CreateTempIdle(Transform itemParent, int num)
    {
        if (num >= 9)
        {
            return;
        }

        for (int i = num; i < 9; i++)
        {
            CreateIdleItem(itemParent, i);
        }
    }

    /// <summary>
    /// Fills positions from the unlocked count to Globe.WAREHOUSE_MAX_ITEMS with prefab slots
    /// flagged mJustCanClick and records them in lockList. A click on one reaches OnClickLock
    /// through OnClickItem.
    /// </summary>
    private void CreateLock(List<GameObject> lockList, Transform itemParent)
    {
        for (int i = GetCurrentUnlockGridsNum(); i < Globe.WAREHOUSE_MAX_ITEMS; i++)
        {
            GameObject goods = CommonFunc.CreateGameObjectByPath("Prefab/WarehouseLayer/WarehouseItem", itemParent, new Vector3(0, 0, -2));
            MenuGroupItem menuGroupItem = goods.GetComponent<MenuGroupItem>();
            menuGroupItem.m_menuGroup = m_listGroup;
            menuGroupItem.m_index = i;
            menuGroupItem.mJustCanClick = true;
            m_listGroup.m_MenuGroup.Add(goods);
            lockList.Add(goods);
        }
    }

    /// <summary>
    /// Handles one page of temp goods. A page counter of 0 marks the first page, so the panel is
    /// cleared and ShowTempList will select slot 0. The counter is incremented, the total page
    /// count stored and the goods appended before the grid grows. If IsNeedToUpdage still returns
    /// true, the counter value is requested as the next page, so pages chain one response at a
    /// time.
    /// </summary>
    private void InitTempItem(object message)
    {
        bool isFirstGetTempData = false;
        if (WarehouseTempleteData.getInstance().getCurrentPageSize() == 0)
        {
            isFirstGetTempData = true;
            ShowItemContent(string.Empty, string.Empty, string.Empty, -1);
        }

        GetTempRepositoryResp resp = (GetTempRepositoryResp)message;
        int currentPageSize = WarehouseTempleteData.getInstance().getCurrentPageSize();
        WarehouseTempleteData.getInstance().setCurrentPageSize(currentPageSize + 1);
        WarehouseTempleteData.getInstance().setTotalPage(resp.totalPage);
        foreach (TempGoodsInfo tmp in resp.goodsList)
        {
            WarehouseTempleteData.getInstance().addTemp(tmp);
        }

        m_TempList = WarehouseTempleteData.getInstance().getTempList();

        ShowTempList(resp.goodsList, isFirstGetTempData);

        if (WarehouseTempleteData.getInstance().IsNeedToUpdage())
        {
            int pageSize = WarehouseTempleteData.getInstance().getCurrentPageSize();
            GetTempItem(pageSize);
        }
    }

    /// <summary>
    /// Sets the take instruction text on the first load only and disables Take while the page is
    /// appended. Take is enabled again only for a non-empty page, and on the first load slot 0 is
    /// then selected.
    /// </summary>
    private void ShowTempList(List<TempGoodsInfo> tempList, bool isFirstGetTempData)
    {
        if (isFirstGetTempData)
        {
            m_warehouseLeftItem.SetExpireTimeContent(StringInfo.getString(StringInfo.STR_TAKE_INSTRUCTION));
        }
        
        m_warehouseLeftItem.EnableTempTakeBtn(false);

        ReflashTempList(tempList);

        if (tempList.Count > 0)
        {
            m_warehouseLeftItem.EnableTempTakeBtn(true);

            if (isFirstGetTempData)
            {
                OnClickItem(0);
            }
        }
    }

    /// <summary>
    /// Tab indexes, also used as mItemParent positions. EnableSellBtn, EnableUseBtn and EnableTake
    /// compare with the literals 0, 1 and 2, which equal these.
    /// </summary>
    private static int TAB_MAGIC = 0;
    private static int TAB_MATERIAL = TAB_MAGIC + 1;
    private static int TAB_TEMP = TAB_MATERIAL + 1;

    /// <summary>
    /// Lays out packages at indexes 0..P-1 and magic items at P..P+M-1. Each object's name and
    /// m_index are its slot index. Example: 2 packages and 3 magic items put the magic items at
    /// slots 2, 3 and 4, reading m_MagicList[0..2].
    /// </summary>
    private void ShowMagicList()
    {
        int packageIdx = 0;
        for (packageIdx = 0; packageIdx < mPlayerPackageInfoList.Count; packageIdx++)
        {
            GameObject goods = CommonFunc.CreateGameObjectByPath("Prefab/WarehouseLayer/WarehouseItem", mItemParent[TAB_MAGIC].transform, new Vector3(0, 0, -2));
            WarehouseItem warehouseItem = goods.GetComponent<WarehouseItem>();
            warehouseItem.SetInfo(mPlayerPackageInfoList[packageIdx].packageInfo.packageIconId, mPlayerPackageInfoList[packageIdx].packageNum);
            goods.name = "" + packageIdx;
            MenuGroupItem menuGroupItem = goods.GetComponent<MenuGroupItem>();
            menuGroupItem.m_menuGroup = m_listGroup;
            menuGroupItem.m_index = packageIdx;
            m_listGroup.m_MenuGroup.Add(goods);
        }

        for (int i = packageIdx; i < packageIdx + m_MagicList.Count; i++)
        {
            GameObject goods = CommonFunc.CreateGameObjectByPath("Prefab/WarehouseLayer/WarehouseItem", mItemParent[TAB_MAGIC].transform, new Vector3(0, 0, -2));
            goods.name = "" + i;
            WarehouseItem warehouseItem = goods.GetComponent<WarehouseItem>();
            warehouseItem.SetInfo(m_MagicList[i - packageIdx].magicInfo.magicInfo.magicIconId, m_MagicList[i - packageIdx].magicInfo.magicNum);
            MenuGroupItem menuGroupItem = goods.GetComponent<MenuGroupItem>();
            menuGroupItem.m_menuGroup = m_listGroup;
            menuGroupItem.m_index = i;
            m_listGroup.m_MenuGroup.Add(goods);
        }
    }

    private void ShowItemContent(string name, string desc, string expireTime, int num)
    {
        m_warehouseLeftItem.SetItemInfo(desc, name, expireTime, num);
    }
    
    /// <summary>
    /// Routes a slot click by tab. On the magic tab, indexes below the package count show a package
    /// (sell off, use on). The next range shows a magic item and records it as the current item.
    /// Higher indexes act only at or past the unlocked count, where they start the unlock flow, so
    /// idle slots in between do nothing. The material tab follows the same rule without packages,
    /// and the temp tab indexes m_TempList directly.
    /// </summary>
    private void OnClickItem(int idx)
    {
        mSelectIdx = idx;
        int packageSize = mPlayerPackageInfoList.Count;
        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            if (idx <= mPlayerPackageInfoList.Count - 1)
            {
                ShowItemContent(mPlayerPackageInfoList[idx].packageInfo.packageName,
                                mPlayerPackageInfoList[idx].packageInfo.packageDesc,
                                string.Empty,
                                mPlayerPackageInfoList[idx].packageNum);
                EnableSellBtn(false);
                EnableUseBtn(true);
            }
            else if (idx <= mPlayerPackageInfoList.Count + m_MagicList.Count - 1)
            {
                // A magic item without a detail record only clears the panel; the buttons and the
                // current item keep their previous state.
                if (m_MagicList[idx - packageSize].magicDetail != null)
                {
                    ShowItemContent(m_MagicList[idx - packageSize].magicDetail.magic_name,
                                    m_MagicList[idx - packageSize].magicDetail.magic_desc,
                                    string.Empty,
                                    m_MagicList[idx - packageSize].magicInfo.magicNum);
                    WarehouseItemInfo item = new WarehouseItemInfo();
                    item.iconId = m_MagicList[idx - packageSize].magicDetail.magic_icon;
                    item.name = m_MagicList[idx - packageSize].magicDetail.magic_name;
                    item.num = m_MagicList[idx - packageSize].magicInfo.magicNum;
                    item.coin = m_MagicList[idx - packageSize].magicInfo.magicInfo.magicSellPrice;
                    SetCurrentWarehouseItem(item);
                    EnableSellBtn(true);
                    EnableUseBtn(true);
                }
                else
                {
                    ShowItemContent(string.Empty,
                                    string.Empty,
                                    string.Empty,
                                    0);
                }
            }
            else if (idx >= GetCurrentUnlockGridsNum())
            {
                OnClickLock(idx);
            }
        }
        else if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            if (idx < m_MaterialList.Count)
            {
                // Without a detail record the panel keeps its old text, but the item is still
                // recorded with an empty name and selling is enabled.
                if (m_MaterialList[idx].materialDetail != null)
                {
                    ShowItemContent(m_MaterialList[idx].materialDetail.material_name,
                                    m_MaterialList[idx].materialDetail.material_desc,
                                    string.Empty,
                                    -1);
                }

                WarehouseItemInfo item = new WarehouseItemInfo();
                item.iconId = m_MaterialList[idx].materialInfo.materiallnfo.materialIconId;
                item.name = m_MaterialList[idx].materialDetail != null ? m_MaterialList[idx].materialDetail.material_name : string.Empty;
                item.num = m_MaterialList[idx].materialInfo.materialNum;
                item.coin = m_MaterialList[idx].materialInfo.materiallnfo.materialSellPrice;
                SetCurrentWarehouseItem(item);
                EnableSellBtn(true);
            }
            else if (idx >= GetCurrentUnlockGridsNum())
            {
                OnClickLock(idx);
            }
        }
        else if (m_group.GetSelectItem() == TAB_TEMP)
        {
            // Temp goods show their expiry date in the time field and pass -1 instead of a count.
            ShowItemContent(m_TempList[idx].tempGoodsName,
                            m_TempList[idx].tempGoodsDesc,
                            m_TempList[idx].tempExpireDate,
                            -1);
        }
    }

    private void ShowMaterialList()
    {
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            GameObject goods = CommonFunc.CreateGameObjectByPath("Prefab/WarehouseLayer/WarehouseItem", mItemParent[TAB_MATERIAL].transform, new Vector3(0, 0, -2));
            WarehouseItem warehouseItem = goods.GetComponent<WarehouseItem>();
            warehouseItem.SetInfo(m_MaterialList[i].materialInfo.materiallnfo.materialIconId, m_MaterialList[i].materialInfo.materialNum);
            MenuGroupItem menuGroupItem = goods.GetComponent<MenuGroupItem>();
            menuGroupItem.m_menuGroup = m_listGroup;
            menuGroupItem.m_index = i;
            m_listGroup.m_MenuGroup.Add(goods);
        }
    }

    /// <summary>
    /// Appends goods after the grid's existing children so that pages add up: the child count
    /// before appending is the first new index. Example: a first page of 4 goods on an empty grid
    /// takes indexes 0..3, and idle padding then fills 4..8.
    /// </summary>
    private void ReflashTempList(List<TempGoodsInfo> goodsList)
    {
        int totalIdleCount = mItemParent[TAB_TEMP].transform.GetChildCount();
        for (int i = totalIdleCount; i < totalIdleCount + goodsList.Count; i++)
        {
            GameObject goods = CommonFunc.CreateGameObjectByPath("Prefab/WarehouseLayer/WarehouseItem", mItemParent[TAB_TEMP].transform, new Vector3(0, 0, -2));
            WarehouseItem warehouseItem = goods.GetComponent<WarehouseItem>();
            warehouseItem.SetInfo(goodsList[i - totalIdleCount].tempGoodsIconId, goodsList[i - totalIdleCount].tempGoodsNum);
            MenuGroupItem menuGroupItem = goods.GetComponent<MenuGroupItem>();
            menuGroupItem.m_menuGroup = m_listGroup;
            menuGroupItem.m_index = i;
            m_listGroup.m_MenuGroup.Add(goods);
        }

        CreateTempIdle(mItemParent[TAB_TEMP].transform, totalIdleCount + goodsList.Count);
        // Rearranges the UIGrid after children are added; without it new slots would keep the
        // spawn offset.
        mItemParent[TAB_TEMP].Reposition();
    }

    /// <summary>
    /// Linear search for a package id's list position; returns -1 when it is absent, such as after
    /// the package was used up.
    /// </summary>
    private int FindPackageId(int packageId)
    {
        for (int i = 0; i < mPlayerPackageInfoList.Count; i++)
        {
            if (mPlayerPackageInfoList[i].packageInfo.packageId == packageId)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Same search over materials; -1 when the material is no longer listed.
    /// </summary>
    private int FindMaterialId(int materialId)
    {
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            if (m_MaterialList[i].materialInfo.materiallnfo.materialId == materialId)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Same search over magic items, returning a position inside m_MagicList rather than a slot
    /// index.
    /// </summary>
    private int FindMagicIdx(int magicId)
    {
        for (int i = 0; i < m_MagicList.Count; i++)
        {
            Debug.Log(m_MagicList[i].magicInfo.magicInfo.magicId);
            Debug.Log(magicId);
            if (m_MagicList[i].magicInfo.magicInfo.magicId == magicId)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Picks the slot to reselect after a material rebuild, reading the field m_materialId, which
    /// its one caller also passes. It returns the material's new position, or, if the material is
    /// gone, the slot before mSelectIdx, or 0 when that is out of range. Example: with slot 3
    /// selected, that material sold out and 5 left, the result is 2.
    /// </summary>
    private int ChangePositionByOldMaterialId(int packageId)
    {
        int idx = 0;
        if (m_materialId != -1)
        {
            idx = FindMaterialId(m_materialId);
            if (idx == -1)
            {
                idx = mSelectIdx - 1;
                if (idx >= 0 && idx < m_MaterialList.Count)
                {

                }
                else
                {
                    idx = 0;
                }
            }
        }

        return idx;
    }

    /// <summary>
    /// Package version of the same choice. Example: with slot 0 selected and that package gone,
    /// mSelectIdx - 1 is -1, so slot 0 is used.
    /// </summary>
    private int ChangePositionByOldPackageId(int packageId)
    {
        int idx = 0;
        if (packageId != -1)
        {
            idx = FindPackageId(packageId);
            if (idx == -1)
            {
                idx = mSelectIdx - 1;
                if (idx >= 0 && idx < mPlayerPackageInfoList.Count)
                {
                }
                else
                {
                    idx = 0;
                }
            }
        }

        return idx;
    }

    /// <summary>
    /// Returns a slot index, so a found magic position is shifted by the package count. If the
    /// magic is gone, it uses mSelectIdx - 1 when that still lies between the package count and the
    /// grid's child count, otherwise the first magic slot. Example: with 2 packages, a magic found
    /// at position 1 gives slot 3; a missing one with mSelectIdx 2 gives 1, which is too low, so
    /// slot 2.
    /// </summary>
    private int ChangePositionByOldMagicId(int magicId)
    {
        int idx = 0;
        if (magicId != -1)
        {
            idx = FindMagicIdx(magicId);
            if (idx == -1)
            {
                idx = mSelectIdx - 1;

                if (idx >= mPlayerPackageInfoList.Count
                    && idx < mItemParent[TAB_MAGIC].transform.GetChildCount())
                {

                }
                else
                {
                    idx = mPlayerPackageInfoList.Count;

                    if (idx < 0)
                    {
                        idx = 0;
                    }
                }
            }
            else
            {
                idx += mPlayerPackageInfoList.Count;
            }
        }

        return idx;
    }

    /// <summary>
    /// Rebuilds the magic tab from WarehouseMagicData. It loads the unlocked count once, draws
    /// items, idle and locked slots, then selects a slot. The magic id is checked after the package
    /// id, so when both are set it decides the slot. With no items at all, no slot is selected and
    /// mSelectIdx keeps its earlier value.
    /// </summary>
    private void InitMagicItemAndShowList()
    {
        mPlayerPackageInfoList = WarehouseMagicData.getInstance().getPackageList();
        m_MagicList = WarehouseMagicData.getInstance().getMagicList();
        if (GetCurrentUnlockGridsNum() == -1)
        {
            SetCurrentUnLockGridsNum(WarehouseMagicData.getInstance().GetUnlockGridsNum());
        }

        ShowMagicList();

        CreateIdle(mItemParent[TAB_MAGIC].transform);
        CreateLock(mLockList, mItemParent[TAB_MAGIC].transform);
        
        mItemParent[TAB_MAGIC].Reposition();

        if (mPlayerPackageInfoList.Count + m_MagicList.Count > 0)
        {
            int idx = 0;

            if (m_packageId != -1)
            {
                idx = ChangePositionByOldPackageId(m_packageId);
                m_packageId = -1;
            }
            if (m_magicId != -1)
            {
                idx = ChangePositionByOldMagicId(m_magicId);
                m_magicId = -1;
            }
           
            m_listGroup.SetNewSelectItem(idx);
            mSelectIdx = idx;
            OnClickItem(idx);
        }

        // Button state after selection. A package slot or no selection turns selling off and
        // enables use only if something is selected; a magic slot enables both; otherwise both are
        // off and the panel is cleared.
        if (mSelectIdx <= mPlayerPackageInfoList.Count - 1)
        {
            EnableSellBtn(false);
            if (mSelectIdx == -1)
            {
                EnableUseBtn(false);
            }
            else
            {
                EnableUseBtn(true);
            }
        }
        else if (m_MagicList.Count > 0)
        {
            EnableSellBtn(true);
            EnableUseBtn(true);
        }
        else
        {
            EnableSellBtn(false);
            EnableUseBtn(false);
            m_warehouseLeftItem.SetItemInfo(string.Empty, string.Empty, string.Empty, 0);
        }
    }

    /// <summary>
    /// Rebuilds the material tab the same way from WarehouseMaterialData; the sell button then
    /// depends only on whether any material exists.
    /// </summary>
    private void InitMaterialItemAndShowList()
    {
        m_MaterialList = WarehouseMaterialData.getInstance().getMaterialList();
        if (GetCurrentUnlockGridsNum() == -1)
        {
            SetCurrentUnLockGridsNum(WarehouseMaterialData.getInstance().GetUnlockGridsNum());
        }

        ShowMaterialList();

        CreateIdle(mItemParent[TAB_MATERIAL].transform);
        CreateLock(mLockList, mItemParent[TAB_MATERIAL].transform);

        mItemParent[TAB_MATERIAL].Reposition();

        if (m_MaterialList.Count > 0)
        {
            int idx = 0;
            if (m_materialId != -1)
            {
                idx = ChangePositionByOldMaterialId(m_materialId);
                m_materialId = -1;
            }

            m_listGroup.SetNewSelectItem(idx);
            mSelectIdx = idx;
            OnClickItem(idx);
        }

        if (m_MaterialList.Count > 0)
        {
            EnableSellBtn(true);
        }
        else
        {
            EnableSellBtn(false);
        }
    }

    /// <summary>
    /// The temp tab is not built here; WaitingNetUpdate loads it through paging instead.
    /// </summary>
    private void InitDataAndShowList()
    {
        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            InitMagicItemAndShowList();
        }
        else if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            InitMaterialItemAndShowList();
        }
    }

    /// <summary>
    /// Requests one page of 10 temp goods for the current player. The page number is cast to byte,
    /// so values above 255 wrap. The waiting indicator is shown only for page 0, and the reply
    /// arrives in onNetworkResponse.
    /// </summary>
    private void GetTempItem(int page)
    {
        GetTempRepositoryReq req = new GetTempRepositoryReq();
        req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        req.token = UserData.getInstance().getPlayerInfoToken();
        req.pageNo = (byte)page;
        req.pageSize = 10;

        NetworkManager.getInstance().sendRequest(
                      NetConfig.GAME_SERVER_TAG,
                      MessageCodeConfig.GetTempRepositoryReq_Code,
                      req,
                      onNetworkResponse,
                      onNetworkFail
                  );

        if (page == 0)
        {
            Waiting.ShowWaiting();
        }

    }

    /// <summary>
    /// Entry point for showing the visible tab. For magic and material, DIRTY data sets
    /// updateContentType so Update rebuilds later; clean data is built at once, and the magic path
    /// also adds a guide step. For temp, cached goods with non-zero counts are shown straight away
    /// and further pages fetched if needed. An empty cache resets the page counter and fetches page
    /// 0, which InitTempItem then treats as the first load.
    /// </summary>
    private void WaitingNetUpdate()
    {
        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            if (WarehouseMagicData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY)
            {
                updateContentType = UpdateContentType.MAGIC;
                Waiting.ShowWaiting();
            }
            else
            {
                GuideManager.getInstance().AddStep(m_cameralist);
                InitDataAndShowList();
            }
        }
        else if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            if (WarehouseMaterialData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY)
            {
                updateContentType = UpdateContentType.MATERIAL;
                Waiting.ShowWaiting();
            }
            else
            {
                InitDataAndShowList();
            }
        }
        else
        {
            m_TempList = WarehouseTempleteData.getInstance().getTempListCleanZeroGoods();
            if (m_TempList.Count > 0)
            {
                ShowTempList(m_TempList, true);

                if (WarehouseTempleteData.getInstance().IsNeedToUpdage())
                {
                    int pageSize = WarehouseTempleteData.getInstance().getCurrentPageSize();
                    GetTempItem(pageSize);
                }
            }
            else
            {
                WarehouseTempleteData.getInstance().setCurrentPageSize(0);
                GetTempItem(0);
            }
        }
    }
    
    private void InitValue()
    {
        WaitingNetUpdate();
    }

    /// <summary>
    /// Polls every frame while a magic or material refresh is pending. When the data becomes CLEAN
    /// it hides the waiting indicator, rebuilds the list, clears the pending type and, if a sell
    /// caused the refresh, confirms it once.
    /// </summary>
    public void Update()
    {
        if (updateContentType == UpdateContentType.MAGIC)
        {
            if (WarehouseMagicData.getInstance().getDataStat() == DataConfig.DATA_STATE.CLEAN)
            {
                Waiting.HideWaiting();
                InitDataAndShowList();
                updateContentType = UpdateContentType.UPDATECONTENTTYPE_NONE;
                if (m_isInSelling)
                {
                    SoundPlayer.getInstance().playSoundEffectById(4);
                    Toast.showToast(StringInfo.getString(StringInfo.STR_SELL_OK), ToastConfig.ToastShowLength.longLen);
                    m_isInSelling = false;
                }
            }
        }
        else if (updateContentType == UpdateContentType.MATERIAL)
        {
            if (WarehouseMaterialData.getInstance().getDataStat() == DataConfig.DATA_STATE.CLEAN)
            {
                Waiting.HideWaiting();
                InitDataAndShowList();
                updateContentType = UpdateContentType.UPDATECONTENTTYPE_NONE;
                if (m_isInSelling)
                {
                    SoundPlayer.getInstance().playSoundEffectById(4);
                    Toast.showToast(StringInfo.getString(StringInfo.STR_SELL_OK), ToastConfig.ToastShowLength.longLen);
                    m_isInSelling = false;
                }
            }
        }
    }

    /// <summary>
    /// Button handler that only opens the sell popup; the trade request itself is sent by
    /// SendSellReq.
    /// </summary>
    private void Sell(GameObject btn)
    {
        ShowSell();
    }

    /// <summary>
    /// Sends a sale of num units of the selected item, goodsType 4 for a magic slot and 5 for a
    /// material, and sets ifLastMagicNull for QuickTradeResp. On the magic tab the goods id is
    /// filled only when a magic slot, not a package, is selected.
    /// </summary>
    public void SendSellReq(int num)
    {
        QuickTradeReq req = new QuickTradeReq();
        req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        req.token = UserData.getInstance().getPlayerInfoToken();

        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            if (mSelectIdx >= mPlayerPackageInfoList.Count)
            {
                req.goodsId = "" + m_MagicList[mSelectIdx - mPlayerPackageInfoList.Count].magicDetail.magic_id;
                req.goodsType = (byte)4;
            }

            if((m_MagicList[mSelectIdx - mPlayerPackageInfoList.Count].magicInfo.magicNum) == num &&
                    (mSelectIdx - mPlayerPackageInfoList.Count == m_MagicList.Count))
            {
                ifLastMagicNull = true;
            }
            else
            {
                ifLastMagicNull = false;
            }
        }
        else if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            req.goodsId = "" + m_MaterialList[mSelectIdx].materialInfo.materiallnfo.materialId;
            req.goodsType = (byte)5;

            if ((m_MaterialList[mSelectIdx].materialInfo.materialNum) == num &&
                    (mSelectIdx == m_MaterialList.Count))
            {
                ifLastMagicNull = true;
            }
            else
            {
                ifLastMagicNull = false;
            }
        }

        req.goodsNum = num;

        NetworkManager.getInstance().sendRequest(
                      NetConfig.GAME_SERVER_TAG,
                      MessageCodeConfig.QuickTradeReq_Code,
                      req,
                      onNetworkResponse,
                      onNetworkFail
                  );

        Waiting.ShowWaiting();
      
        
    }

    /// <summary>
    /// Hides the popup, then deactivates its whole hierarchy with SetActiveRecursively.
    /// </summary>
    public void HideSell()
    {
        mSell.Hide();
        mSell.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Activates the popup's hierarchy before calling Show.
    /// </summary>
    public void ShowSell()
    {
        mSell.gameObject.SetActiveRecursively(true);
        mSell.Show();
    }

    /// <summary>
    /// Tab 0 toggles the magic sell button and tab 1 the material one; on the temp tab nothing
    /// changes.
    /// </summary>
    private void EnableSellBtn(bool enable)
    {
        if (m_group.GetSelectItem() == 0)
        {
            m_warehouseLeftItem.EnableMagicSellBtn(enable);
        }
        else if(m_group.GetSelectItem()==1)
        {
            m_warehouseLeftItem.EnableMaterialSellBtn(enable);
        }
    }

    /// <summary>
    /// Only the magic tab has a use button.
    /// </summary>
    private void EnableUseBtn(bool enable)
    {
        if (m_group.GetSelectItem() == 0)
        {
            m_warehouseLeftItem.EnableMagicUseBtn(enable);
        }
    }

    /// <summary>
    /// Only tab 2, the temp tab, has a take button.
    /// </summary>
    private void EnableTake(bool enable)
    {
        if (m_group.GetSelectItem() == 2)
        {
            m_warehouseLeftItem.EnableTempTakeBtn(enable);
        }    
    }

    /// <summary>
    /// Sets up the screen once: labels, layer registration, balances, the hidden sell popup and the
    /// magic sell button turned off, then shows the starting tab.
    /// </summary>
    void Start()
    {
        UILabel_sell.text = StringInfo.getString(StringInfo.STR_SELL);
        UILabel_use.text = StringInfo.getString(StringInfo.STR_USE);
        UILabel_ownedNum.text = StringInfo.getString(StringInfo.STR_OWNED_NUM);

        LayerManager.getInstance().addLayer(gameObject);
        // Lets the balance updates sent by SetUIBalance reach this object as well.
        m_balance.Add(gameObject);
        InitBalance();

        mSell.gameObject.SetActiveRecursively(false);
        m_isInSelling = false;

        m_warehouseLeftItem.EnableMagicSellBtn(false);

        // -1 marks both counts as not loaded and clears the selection, so the Init methods read
        // the counts from the data singletons.
        mUnlockMagicGridsNum = -1;
        mUnlockMaterialGridsNum = -1;
        mSelectIdx = -1;

        InitValue();
    }

    /// <summary>
    /// Claims the selected temp goods, using slot 0 when nothing is selected. The list is reread
    /// from WarehouseTempleteData, and goods whose count is already 0 send nothing.
    /// </summary>
    private void Take(GameObject btn)
    {
        if (m_group.GetSelectItem() == TAB_TEMP)
        {
            if (mSelectIdx == -1)
            {
                mSelectIdx = 0;
                Debug.LogWarning("mSelectIdx = 0");
            }
            if(mSelectIdx < m_TempList.Count)
            {
                m_TempList = WarehouseTempleteData.getInstance().getTempList();
                if(m_TempList[mSelectIdx].tempGoodsNum == 0)
                {
                    return;
                }
                ReceiveTempGoodsReq req = new ReceiveTempGoodsReq();
                req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
                req.token = UserData.getInstance().getPlayerInfoToken();

                req.tempGoodsId = m_TempList[mSelectIdx].tempGoodsId;

                NetworkManager.getInstance().sendRequest(
                              NetConfig.GAME_SERVER_TAG,
                              MessageCodeConfig.ReceiveTempGoodsReq_Code,
                              req,
                              onNetworkResponse,
                              onNetworkFail
                          );

                Waiting.ShowWaiting();
            }
        }
        else
        {
            print("######ERROR:Take tabId[" + m_group.GetSelectItem() + "]is Error");
        }

    }

    /// <summary>
    /// On the magic tab, a magic slot sends UseRepoMagicReq with its magic id and a package slot
    /// sends OpenGiftPackageReq; -1 sends nothing. Replies are handled in onNetworkResponse.
    /// </summary>
    private void Use(GameObject btn)
    {
        Debug.Log(mSelectIdx);
        if (m_group.GetSelectItem() == TAB_MAGIC)
        {
            if (mSelectIdx >= mPlayerPackageInfoList.Count)
            {
                UseRepoMagicReq req = new UseRepoMagicReq();
                req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
                req.token = UserData.getInstance().getPlayerInfoToken();
                req.magicId = m_MagicList[mSelectIdx - mPlayerPackageInfoList.Count].magicInfo.magicInfo.magicId;

                NetworkManager.getInstance().sendRequest(
                              NetConfig.GAME_SERVER_TAG,
                              MessageCodeConfig.UseRepoMagicReq_Code,
                              req,
                              onNetworkResponse,
                              onNetworkFail
                          );

                Waiting.ShowWaiting();
            }
            else if (mSelectIdx >= 0 && mSelectIdx < mPlayerPackageInfoList.Count + m_MagicList.Count)
            {
                OpenGiftPackageReq req = new OpenGiftPackageReq();
                req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
                req.token = UserData.getInstance().getPlayerInfoToken();
                req.packageId = mPlayerPackageInfoList[mSelectIdx].packageInfo.packageId;

                NetworkManager.getInstance().sendRequest(
                              NetConfig.GAME_SERVER_TAG,
                              MessageCodeConfig.OpenGiftPackageReq_Code,
                              req,
                              onNetworkResponse,
                              onNetworkFail
                          );

                Waiting.ShowWaiting();
            }
        }
        else
        {
            print("#####ERROR: wrong tabId " + m_group.GetSelectItem());
        }
    }

    /// <summary>
    /// Destroys every slot under the grid of the tab m_group currently reports as selected and
    /// clears mLockList.
    /// </summary>
    private void DestroyAllTabItem(int tabId)
    {
        CommonFunc.DestroyAllChild(mItemParent[m_group.GetSelectItem()].transform);
        mLockList.Clear();
    }

    /// <summary>
    /// Clears grid objects, the menu group's list and state, and the detail panel. It runs before
    /// any rebuild so that new slots start at index 0 in m_MenuGroup.
    /// </summary>
    private void ResetAll()
    {
        DestroyAllTabItem(m_group.GetOldSelectItem());
        m_listGroup.m_MenuGroup.Clear();
        m_listGroup.Reset();
        ShowItemContent(string.Empty, string.Empty, string.Empty, -1);
    }

    /// <summary>
    /// Tab switch: tears down the grid, then shows the newly selected tab.
    /// </summary>
    private void OnTabChange(int tabId)
    {
        ResetAll();
        WaitingNetUpdate();
    }

    private List<GameObject> GetCurrentLockList()
    {
        return mLockList;
    }
    /// <summary>
    /// Removes unLockNum entries from the front of the lock list, the slots nearest the unlocked
    /// region; RemoveAt(0) throws once the list is empty.
    /// </summary>
    private void RemoveLockListItem(int unLockNum)
    {
        List<GameObject> lockList = GetCurrentLockList();
        for (int i = 0; i < unLockNum; i++)
        {
            lockList.RemoveAt(0);
        }
    }
    /// <summary>
    /// A click on locked slot selectId asks to unlock every slot up to and including it. Example:
    /// with 20 unlocked and slot 22 clicked, gridsNum is 3 and the costs of slots 21..23 are summed
    /// from the cost table. The message shows the slot count and the diamond total, and confirming
    /// it runs PurchaseGridOk.
    /// </summary>
    public void OnClickLock(int selectId)
    {
        int gridsNum = selectId +1 - GetCurrentUnlockGridsNum();
        int fromGrids = GetCurrentUnlockGridsNum();

        List<cap_repository_unlock> list;
        if (m_group.GetSelectItem() == TAB_MATERIAL)
        {
            list = PersistenceGameData.getInstance().getMaterialWarehouseCost(fromGrids + 1, fromGrids + gridsNum);
        }
        else
        {
            list = PersistenceGameData.getInstance().getItemWarehouseCost(fromGrids + 1, fromGrids + gridsNum);
        }
        int moneyCost = 0;
        int diamondCost = 0;

        for (int i = 0; i < list.Count; i++)
        {
            moneyCost += list[i].money_cost;
            diamondCost += list[i].diamond_cost;
        }

        m_pursechaseGridsNum = gridsNum;
        if (m_group.GetSelectItem() == 0)//魔法栏
        {
            m_pursechaseType = 2;
        }
        else//材料栏
        {
            m_pursechaseType = 3;
        }

        String msgContent = StringInfo.getString(StringInfo.STR_WILL_UNLOCK_1) +
            gridsNum + StringInfo.getString(StringInfo.STR_WILL_UNLOCK_2) +
            diamondCost + StringInfo.getString(StringInfo.STR_WILL_UNLOCK_3);

        ShowPurchaseGrid(msgContent);
    }

    /// <summary>
    /// unlockNum is cast to byte. On success, UnlockGridResp turns that many slots into idle ones.
    /// </summary>
    private void PurchaseGrids(int gridsNum,int type)
    {
        UnlockGridReq req = new UnlockGridReq();
        req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        req.token = UserData.getInstance().getPlayerInfoToken();
        req.unlockNum = (byte)gridsNum;
        req.repoType = type ;

        NetworkManager.getInstance().sendRequest(
                      NetConfig.GAME_SERVER_TAG,
                      MessageCodeConfig.UnlockGridReq_Code,
                      req,
                      onNetworkResponse,
                      onNetworkFail
                  );

        Waiting.ShowWaiting();
    }

    /// <summary>
    /// Fills the left panel with coins, diamonds and honor from the cached player info; later
    /// changes arrive through SetUIBalance.
    /// </summary>
    private void InitBalance()
    {
        PlayerInfo playerInfo = UserData.getInstance().getPlayerInfo();
        m_warehouseLeftItem.SetCoinNum(playerInfo.billingMoney);
        m_warehouseLeftItem.SetDiamondNum(playerInfo.diamond);
        m_warehouseLeftItem.SetHonorNum(playerInfo.honorPoint);
    }

    /// <summary>
    /// Passes a balance straight to the left panel.
    /// </summary>
    private void SetBalance(BalanceInfo balance)
    {
        m_warehouseLeftItem.SetBalance(balance);
    }

    /// <summary>
    /// Sends info to each registered object under the method name in Globe.SetBalance. Destroyed
    /// entries fail Unity's object check and are skipped, and RequireReceiver logs an error when an
    /// object has no such method.
    /// </summary>
    private void SetUIBalance(BalanceInfo info)
    {
        foreach (var ui in m_balance)
        {
            if (ui)
            {
                ui.SendMessage(Globe.SetBalance, info, SendMessageOptions.RequireReceiver);
            }
        }
    }

    /// <summary>
    /// Called by name from the dialogs shown after using a magic item or opening a package. Both
    /// buttons call it, so the list is rebuilt either way and the remembered id decides the
    /// selection.
    /// </summary>
    private void OnUpdateList()
    {
        DestroyAllTabItem(m_group.GetSelectItem());
        ResetAll();
        WaitingNetUpdate();
    }

    /// <summary>
    /// One-button dialog showing the server's effect text, with OnUpdateList on both the button and
    /// cancel.
    /// </summary>
    private void ShowMagicAffect(string magicAffectContent)
    {
        DialogBtnDefine ok = new DialogBtnDefine();
        ok.BtnText = StringInfo.getString(StringInfo.STR_OK);
        ok.ClickBtnListener = this.gameObject;
        ok.ClickFuncName = "OnUpdateList";

        DialogBtnDefine cancelBtn = new DialogBtnDefine();
        cancelBtn.ClickBtnListener = this.gameObject;
        cancelBtn.ClickFuncName = "OnUpdateList";

        DialogManager.showOneBtnTextDialog(magicAffectContent, ok, cancelBtn);
    }

    /// <summary>
    /// Called by name from the unlock dialog's OK button, with the values stored by OnClickLock.
    /// </summary>
    private void PurchaseGridOk()
    {
        PurchaseGrids(m_pursechaseGridsNum, m_pursechaseType);
    }

    /// <summary>
    /// Cancel has no listener, so OK is the only path that sends the unlock request.
    /// </summary>
    private void ShowPurchaseGrid(string purchaseGridContent)
    {
        DialogBtnDefine cancelBtn = new DialogBtnDefine();
        cancelBtn.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
        cancelBtn.ClickBtnListener = null;
        
        DialogBtnDefine okBtn = new DialogBtnDefine();
        okBtn.BtnText = StringInfo.getString(StringInfo.STR_OK);
        okBtn.ClickBtnListener = this.gameObject;
        okBtn.ClickFuncName = "PurchaseGridOk";
        okBtn.closeDialog = true;

        DialogManager.showTwoBtnTextCommonDialog(purchaseGridContent, cancelBtn, okBtn);
    }
    #region NETWORK_RESPONSE
    /// <summary>
    /// Single handler for every reply from this screen, switched on message code. Each *Resp case
    /// hides the waiting indicator and stops with a toast on a non-zero errorCode before changing
    /// any state.
    /// </summary>
    private void onNetworkResponse(JRCom_Message recvData)
    {
        switch (recvData.head.code)
        {
            case MessageCodeConfig.GetTempRepositoryResp_Code:
                Waiting.HideWaiting();
                GetTempRepositoryResp resp1 = (GetTempRepositoryResp)recvData.message;
                if (resp1.errorCode != 0)
                {
                    Toast.showToast(resp1.errorMessage, ToastConfig.ToastShowLength.longLen);
                    return;
                }

                InitTempItem(recvData.message);

                break;
            // A message carrying the request code hides the indicator only while the page counter
            // is 1, the state right after the first page.
            case MessageCodeConfig.GetTempRepositoryReq_Code:
                int currentPageSize = WarehouseTempleteData.getInstance().getCurrentPageSize();
                if (currentPageSize == 1)
                {
                    Waiting.HideWaiting();
                }

                break;
            case MessageCodeConfig.UnlockGridResp_Code:
                Waiting.HideWaiting();
                UnlockGridResp resp = (UnlockGridResp)recvData.message;

                if (resp.errorCode != 0)
                {
                    Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
                    return;
                }

                SetUIBalance(resp.balanceInfo);

                // Converts the bought slots to idle before the count is raised, because the loop
                // bounds read the old count. Example: with 20 unlocked and 3 bought, children
                // 20..22 become idle, then the count becomes 23.
                for (int i = GetCurrentUnlockGridsNum(); i < GetCurrentUnlockGridsNum() + m_pursechaseGridsNum; i++)
                {
                    WarehouseItem item = mItemParent[m_group.GetSelectItem()].transform.GetChild(i).gameObject.GetComponent<WarehouseItem>();
                    item.Idle();
                }

                SetCurrentUnLockGridsNum(GetCurrentUnlockGridsNum() + m_pursechaseGridsNum);

                break;
            case MessageCodeConfig.OpenGiftPackageResp_Code:
                Waiting.HideWaiting();
                OpenGiftPackageResp resp2 = (OpenGiftPackageResp)recvData.message;
                if (resp2.errorCode != 0)
                {
                    Toast.showToast(resp2.errorMessage, ToastConfig.ToastShowLength.longLen);
                    return;
                }

                for (int i = 0; i < resp2.balanceInfoList.Count; i++)
                {
                    SetUIBalance(resp2.balanceInfoList[i]);
                }

                // Remembers the opened package so the rebuild after the dialog reselects it, or a
                // neighbour if it is gone.
                m_packageId = mPlayerPackageInfoList[mSelectIdx].packageInfo.packageId;

                DialogBtnDefine ok = new DialogBtnDefine();
                ok.ClickBtnListener = this.gameObject;
                ok.ClickFuncName = "OnUpdateList";
                ok.BtnText = StringInfo.getString(StringInfo.STR_OK);

                DialogBtnDefine cancelBtn = new DialogBtnDefine();
                cancelBtn.ClickBtnListener = this.gameObject;
                cancelBtn.ClickFuncName = "OnUpdateList";

                List<DialogIconDefine> iconDefineList = new List<DialogIconDefine>();
                for (int i = 0; i < resp2.goodsInfoList.Count; i++)
                {
                    DialogIconDefine iconDefine = new DialogIconDefine();
                    iconDefine.IconId = resp2.goodsInfoList[i].goodsIcon;
                    iconDefine.Number = resp2.goodsInfoList[i].goodsNum;
                    iconDefineList.Add(iconDefine);
                }
                // Lists each received item with its icon and count; either button runs
                // OnUpdateList.
                DialogManager.showIconListDialog(StringInfo.getString(StringInfo.STR_TAKE_TITLE), ok, cancelBtn, iconDefineList);

                break;
            case MessageCodeConfig.UseRepoMagicResp_Code:
                Waiting.HideWaiting();
                UseRepoMagicResp resp3 = (UseRepoMagicResp)recvData.message;
                if (resp3.errorCode != 0)
                {
                    Toast.showToast(resp3.errorMessage, ToastConfig.ToastShowLength.longLen);
                    return;
                }

                // Remembers the used magic so InitMagicItemAndShowList can reselect it after
                // OnUpdateList.
                m_magicId = m_MagicList[mSelectIdx - mPlayerPackageInfoList.Count].magicInfo.magicInfo.magicId;
                ShowMagicAffect(resp3.magicAffectDesc);

                break;
            case MessageCodeConfig.ReceiveTempGoodsResp_Code:
                Waiting.HideWaiting();
                ReceiveTempGoodsResp resp4 = (ReceiveTempGoodsResp)recvData.message;
                if (resp4.errorCode != 0)
                {
                    Toast.showToast(resp4.errorMessage, ToastConfig.ToastShowLength.longLen);
                    return;
                }

                Toast.showToast(StringInfo.getString(StringInfo.STR_TAKE_SUC), ToastConfig.ToastShowLength.shortLen);

                // Fully claimed goods are removed from the menu group and the cached data. The
                // selection moves to the index DelItem returns, or to the last remaining item when
                // that index is past the end, or to -1 when none remain. The grid is then rebuilt
                // from the goods with non-zero counts.
                if (resp4.residualNum == 0)
                {
                    //Remove TempList record
                    mSelectIdx = m_listGroup.DelItem(mSelectIdx);
                    WarehouseTempleteData.getInstance().delTemp(mSelectIdx);
                    m_TempList = WarehouseTempleteData.getInstance().getTempList();
                    if (m_TempList.Count < 9)
                    {
                        CreateTempIdle(mItemParent[TAB_TEMP].transform, 8);
                    }

                    if (mSelectIdx == -1)
                    {
                        ShowItemContent(string.Empty, string.Empty, string.Empty, 0);
                        m_warehouseLeftItem.SetExpireTimeContent(StringInfo.getString(StringInfo.STR_TAKE_INSTRUCTION));
                    }
                    else
                    {
                        if (m_TempList.Count <= mSelectIdx)
                        {
                            if (m_TempList.Count == 0)
                            {
                                mSelectIdx = -1;
                                ShowItemContent(string.Empty, string.Empty, string.Empty, 0);
                                m_warehouseLeftItem.SetExpireTimeContent(StringInfo.getString(StringInfo.STR_TAKE_INSTRUCTION));
                            }
                            else
                            {
                                mSelectIdx = m_TempList.Count - 1;
                                ShowItemContent(m_TempList[mSelectIdx].tempGoodsName,
                                                m_TempList[mSelectIdx].tempGoodsDesc,
                                                m_TempList[mSelectIdx].tempExpireDate,
                                                m_TempList[mSelectIdx].tempGoodsNum);
                                m_listGroup.SetNewSelectItem(mSelectIdx);
                            }
                        }
                        else
                        {
                            ShowItemContent(m_TempList[mSelectIdx].tempGoodsName,
                                                m_TempList[mSelectIdx].tempGoodsDesc,
                                                m_TempList[mSelectIdx].tempExpireDate,
                                                m_TempList[mSelectIdx].tempGoodsNum);
                        }
                    }

                    if (m_TempList.Count == 0)
                    {
                        m_warehouseLeftItem.EnableTempTakeBtn(false);
                    }

                    // Empties the grid and the menu group list, then redraws the remaining goods
                    // and restores the selection.
                    DestroyAllTabItem(m_group.GetSelectItem());
                    m_listGroup.m_MenuGroup.Clear();
                    m_TempList = WarehouseTempleteData.getInstance().getTempListCleanZeroGoods();
                    if (m_TempList.Count > 0)
                    {
                        ShowTempList(m_TempList, false);
                        m_listGroup.SetNewSelectItem(mSelectIdx);
                    }                                      
                }
                else
                {
                    // Partial claim: the slot keeps its place and only its displayed and stored
                    // counts change to residualNum.
                    WarehouseItem item = mItemParent[TAB_TEMP].transform.GetChild(mSelectIdx).gameObject.GetComponent<WarehouseItem>();
                    item.SetNum(resp4.residualNum);
                    WarehouseTempleteData.getInstance().changeTempItemNumByIdx(mSelectIdx, resp4.residualNum);
                }
                break;
            case MessageCodeConfig.QuickTradeResp_Code:
                Waiting.HideWaiting();
                QuickTradeResp resp5 = (QuickTradeResp)recvData.message;
                if (resp5.errorCode != 0)
                {
                    Toast.showToast(resp5.errorMessage, ToastConfig.ToastShowLength.longLen);
                    return;
                }

                // After a sale, the balance is sent out, the popup is notified and the grid
                // cleared. m_isInSelling lets Update show the confirmation once the refresh ends.
                SetUIBalance(resp5.balanceInfo);

                if (mSell != null)
                {
                    mSell.SellOK();
                }

                DestroyAllTabItem(m_group.GetSelectItem());
                ResetAll();
                
                m_isInSelling = true;

                // The id to reselect is read from the current lists before WaitingNetUpdate
                // rebuilds. Example: with 2 packages and slot 4 selected, it is m_MagicList[2], or
                // m_MagicList[1] when ifLastMagicNull is set.
                if (m_group.GetSelectItem() == TAB_MAGIC)
                {
                    if (ifLastMagicNull == false)
                    {
                        m_magicId = m_MagicList[mSelectIdx - mPlayerPackageInfoList.Count].magicInfo.magicInfo.magicId;
                    }
                    else
                    {
                        m_magicId = m_MagicList[mSelectIdx - mPlayerPackageInfoList.Count - 1].magicInfo.magicInfo.magicId;
                    }
                }
                else if (m_group.GetSelectItem() == TAB_MATERIAL)
                {
                    if (ifLastMagicNull == false)
                    {
                        m_materialId = m_MaterialList[mSelectIdx].materialInfo.materiallnfo.materialId;
                    }
                    else
                    {
                        m_materialId = m_MaterialList[mSelectIdx - 1].materialInfo.materiallnfo.materialId;
                    }
                }

                // Starts the refresh. If the data is DIRTY, Update finishes the rebuild and shows
                // the sell confirmation.
                WaitingNetUpdate();

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A failed send only hides the waiting indicator; the selection and stored values keep their
    /// current state.
    /// </summary>
    private void onNetworkFail(JRCom_Message sendData)
    {
        Waiting.HideWaiting();
    }
    #endregion

    /// <summary>
    /// Clears the cached temp goods, then removes this layer and destroys the screen object.
    /// </summary>
    void Close()
    {
        WarehouseTempleteData.getInstance().clearTempList();

        LayerManager.removeLayer(gameObject);
        Destroy(gameObject);
    }
}
