/*
 * Holds client-side warehouse state as singletons: magic items with an unlocked grid count and
 * package list, materials with their own grid count, and a temporary selection list with paging
 * counters. Incoming server lists are wrapped in user_magic or user_material, whose constructors
 * reject null and attach the matching static record from PersistenceGameData by id. The remove
 * methods decrement counts in place and drop an entry once it reaches zero or below. Callers see
 * these changes through the same lists the getters return.
 */
using System;
using System.Collections.Generic;
using TaltaNex.Communion;
using UnityEngine;

public class WarehouseMagicData : AutoUpdateBase
{
    public const int ELF_BALL_PRIMARY = 6041;
    public const int ELF_BALL_MIDDLE = 6042;
    public const int ELF_BALL_ADVANCED = 6043;
    public const int ELF_BALL_MASTER = 6044;
    //单例
    static WarehouseMagicData m_instance;

    //存放数据的数据结构
    private List<PlayerPackageInfo> m_PackageList = new List<PlayerPackageInfo>();
    private List<user_magic> m_MagicList = new List<user_magic>();

    private int unlockGridsNum;

    private WarehouseMagicData()
    {
        m_PackageList = new List<PlayerPackageInfo>();
        m_MagicList = new List<user_magic>();
    }

    /*static method*/
    public static WarehouseMagicData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new WarehouseMagicData();
        }
        return m_instance;
    }
    public static void destroy()
    {
        if (m_instance == null)
        {
            return;
        }
        Debug.Log("WarehouseMagicData destroy");

        m_instance = null;
    }
	//刷新
	public void refresh(){
		// Queues an auto-update event through AutoDataUpdateHelper rather than requesting data
		// directly.
		AutoDataUpdateHelper.getInstance().addAutoUpdateEvent(0,3);
	}
	/*get and set game info*/
    public void setPlayerMagicWarehouse(int unlockGridsNum, List<PlayerMagicInfo> magicInfoList, List<PlayerPackageInfo> packageList)
    {
        this.unlockGridsNum = unlockGridsNum;
        // The package list is kept by reference, while the magic list is rebuilt below.
        m_PackageList = packageList;

        // Clearing first makes a reload replace the contents instead of appending. A null element
        // in magicInfoList makes the user_magic constructor throw partway through.
        m_MagicList.Clear();
        foreach (PlayerMagicInfo info in magicInfoList)
        {
            user_magic um = new user_magic(info);
            m_MagicList.Add(um);
        }
    }

    public void setPlayerPackage()
    {

    }

    public void SetUnlockGridsNum(int num)
    {
        this.unlockGridsNum = num;
    }

    public int GetUnlockGridsNum()
    {
        return unlockGridsNum;
    }
    public List<PlayerPackageInfo> getPackageList()
    {
        return m_PackageList;
    }
    /// <summary>
    /// Takes one from the first entry with this magicId: a count of 2 becomes 1 and stays, while 1
    /// becomes 0 and is removed. No match changes nothing.
    /// </summary>
    public void removeMagic(int magicId)
    {
        for (int i = 0; i < m_MagicList.Count; i++)
        {
            user_magic item = m_MagicList[i];
            if (item.magicInfo.magicInfo.magicId == magicId)
            {
                item.magicInfo.magicNum -= 1;
                if (item.magicInfo.magicNum <= 0)
                {
                    m_MagicList.RemoveAt(i);
                }
                // Stops after the first match, so RemoveAt inside the loop cannot skip an entry.
                break;
            }
        }
    }
    public List<user_magic> getMagicList()
    {
        return m_MagicList;
    }
}


//材料仓库维护
public class WarehouseMaterialData : AutoUpdateBase
{
    //单例
    static WarehouseMaterialData m_instance;
    //存放数据的数据结构
    private List<user_material> m_MaterialList = new List<user_material>();
    private int unlockGridsNum;
    private WarehouseMaterialData()
    {
        m_MaterialList = new List<user_material>();
    }

    /*static method*/
    public static WarehouseMaterialData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new WarehouseMaterialData();
        }
        return m_instance;
    }
    public static void destroy()
    {
        if (m_instance == null)
        {
            return;
        }
        Debug.Log("WarehouseMaterialData destroy");

        m_instance = null;
    }
    public void setPlayerMaterialWarehouse(int unlockMaterialGridsNum, List<PlayerMateriallnfo> materialInfoList)
    {
        unlockGridsNum = unlockMaterialGridsNum;

        m_MaterialList.Clear();
        foreach (PlayerMateriallnfo info in materialInfoList)
        {
            user_material um = new user_material(info);
            m_MaterialList.Add(um);
        }
    }

    public void SetUnlockGridsNum(int num)
    {
        unlockGridsNum = num;
    }

    public int GetUnlockGridsNum()
    {
        return unlockGridsNum;
    }

    /// <summary>
    /// Subtracts materialNum from the first matching entry: 5 minus 3 leaves 2, and 5 minus 5
    /// removes it. No match changes nothing.
    /// </summary>
    public void removeMaterial(int materialId, int materialNum)
    {
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            user_material item = m_MaterialList[i];
            if (item.materialInfo.materiallnfo.materialId == materialId)
            {
                item.materialInfo.materialNum -= materialNum;
                if (item.materialInfo.materialNum <= 0)
                {
                    m_MaterialList.RemoveAt(i);
                }
                break;
            }
        }
    }
    public List<user_material> getMaterialList()
    {
        return m_MaterialList;
    }
}

//用于做临时仓库
public class WarehouseTempleteData
{
    //单例
    static WarehouseTempleteData m_instance;
    /// <summary>
    /// Selection list plus paging counters; this class does not take part in auto-update.
    /// </summary>
    private List<TempGoodsInfo> m_TempList = new List<TempGoodsInfo>();
    /// <summary>
    /// Page counting starts at 1, so with a total of 1 IsNeedToUpdage is false.
    /// </summary>
    private int m_currentPage = 1;
    private int m_totalPage;
    private WarehouseTempleteData()
    {
        m_TempList = new List<TempGoodsInfo>();
    }

    /*static method*/
    public static WarehouseTempleteData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new WarehouseTempleteData();
        }
        return m_instance;
    }
    public static void destroy()
    {
        if (m_instance == null)
        {
            return;
        }
        Debug.Log("WarehouseTempleteData destroy");
        m_instance = null;
    }

    public void delTemp(int idx)
    {
        // idx must be a valid list index, or List throws ArgumentOutOfRangeException.
        m_TempList.RemoveAt(idx);
    }

    public void addTemp(TempGoodsInfo info)
    {
        m_TempList.Add(info);
    }
    //选中数量变成0 需要移除对象
    public List<TempGoodsInfo> getTempListCleanZeroGoods()
    {
        // Walking backward keeps RemoveAt from shifting entries not yet visited. For example,
        // [A:2, B:0, C:0] becomes [A].
        for (int i = m_TempList.Count - 1; i >= 0; i--)
        {
            if (m_TempList[i].tempGoodsNum == 0)
            {
                m_TempList.RemoveAt(i);
            }
        }
        return m_TempList;
    }

    public List<TempGoodsInfo> getTempList()
    {
        return m_TempList;
    }

    public void clearTempList()
    {
        m_TempList.Clear();
    }

    public void changeTempItemNumByIdx(int idx, int num)
    {
        // Setting 0 keeps the entry until getTempListCleanZeroGoods runs.
        m_TempList[idx].tempGoodsNum = num;
    }

    public void setTotalPage(int page)
    {
        m_totalPage = page;
    }
    public int getTotalPage()
    {
        return m_totalPage;
    }
    public void setCurrentPageSize(int pageSize)
    {
        // The value is stored as the current loaded page, which IsNeedToUpdage compares with the
        // total.
        m_currentPage = pageSize;
    }
    //获取当前已经加载到什么页
    public int getCurrentPageSize()
    {
        return m_currentPage;
    }
    //判断是否需要更新仓库
    public Boolean IsNeedToUpdage()
    {
        // For example, page 1 of 3 returns true, and page 3 of 3 returns false.
        if (m_currentPage < m_totalPage)
        {
            return true;
        }
        return false;
    }

}

public class user_magic
{
    public PlayerMagicInfo magicInfo;
    public cap_magic magicDetail;
    /// <summary>
    /// Rejects null, then attaches the static cap_magic record looked up by the nested magic id.
    /// </summary>
    public user_magic(PlayerMagicInfo info)
    {
        if (info == null)
        {
            throw new Exception("init user_magic fail ,PlayerMagicInfo is null");
        }
        magicInfo = info;
        magicDetail = PersistenceGameData.getInstance().getMagicById(magicInfo.magicInfo.magicId);
    }

}
public class user_plant
{
    public PlayerPlantDetailInfo plantInfo;
    public cap_plant plantDetail;
    /// <summary>
    /// Rejects null, then attaches the cap_plant record for plantId.
    /// </summary>
    public user_plant(PlayerPlantDetailInfo info)
    {
        if (info == null)
        {
            throw new System.Exception("init user_plant fail ,PlayerPlantDetailInfo is null");
        }
        plantInfo = info;
        plantDetail = PersistenceGameData.getInstance().getPlantById(plantInfo.plantId);
    }

}

public class user_material
{
    public PlayerMateriallnfo materialInfo;
    public cap_material materialDetail;
    /// <summary>
    /// Rejects null, then attaches the cap_material record for the nested material id.
    /// </summary>
    public user_material(PlayerMateriallnfo info)
    {
        if (info == null)
        {
            throw new System.Exception("init user_material fail ,PlayerMateriallnfo is null");
        }
        materialInfo = info;
        materialDetail = PersistenceGameData.getInstance().getMaterialById(materialInfo.materiallnfo.materialId);
    }

}

public class user_handbook
{
    public HandBookInfo handbookInfo;
    public cap_plant plantDetail;
    /// <summary>
    /// Rejects null, then attaches the cap_plant record for the handbook's plantId.
    /// </summary>
    public user_handbook(HandBookInfo info)
    {
        if (info == null)
        {
            throw new Exception("init user_handbook fail ,HandBookInfo is null");
        }
        handbookInfo = info;
        plantDetail = PersistenceGameData.getInstance().getPlantById(handbookInfo.plantId);
    }
}
