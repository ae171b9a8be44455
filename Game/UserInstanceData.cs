/*
 * Keeps the player's formation list and per-instance stage progress in one lazily created
 * singleton, and answers whether a stage is cleared or playable. Progress arrives whole through
 * setPlayerInstanceData and is then advanced in place by setStageClear. Mode 1 is tracked as a
 * single running position (instance id plus stage id), read back through getMaxClearInstanceId and
 * getMaxClearStageId. Every other mode keeps one record per instance and mode. isStageAvailable
 * combines isStageCleared and isStageNext, and isStageNext reads stage order from
 * PersistenceGameData so that progress can step from one instance into the next.
 */
using System.Collections.Generic;
using TaltaNex.Communion;
using UnityEngine;

public class UserInstanceData : AutoUpdateBase
{
    static UserInstanceData m_instance;
    private List<PlayerArrayInfo> m_PlayerArrayInfoList;//玩家阵形信息
    private List<InstancesStageInfo> m_PlayerInstanceStageInfo;//玩家已通关的副本关卡信息

    /// <summary>
    /// Both lists start empty, so queries made before any data arrives loop over nothing instead of
    /// failing on null.
    /// </summary>
    private UserInstanceData()
    {
        m_PlayerArrayInfoList = new List<PlayerArrayInfo>();
        m_PlayerInstanceStageInfo = new List<InstancesStageInfo>();
    }

    public static UserInstanceData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new UserInstanceData();
        }
        return m_instance;
    }

    public static void destroy()
    {
        if (m_instance == null)
        {
            return;
        }
        Debug.Log("UserInstanceData destroy");

        // After this, the next getInstance call builds a fresh object with empty lists.
        m_instance = null;
    }

    //设置玩家的副本关卡信息
    public void setPlayerInstanceData(List<InstancesStageInfo> playerInstanceStageInfo)
    {
        // Stores the caller's list object itself, so later setStageClear calls edit and append to
        // that same list.
        m_PlayerInstanceStageInfo = playerInstanceStageInfo;
    }
    public void setPlayerArray(List<PlayerArrayInfo> array)
    {
        m_PlayerArrayInfoList = array;
    }

    /// <summary>
    /// For mode 1, each mode-1 entry moves forward only. With a stored instance 3 and stage 5, a
    /// call with (4, 1) sets instance 4, stage 1; a call with (3, 7) sets stage 7; a call with (2,
    /// 9) changes nothing.
    /// </summary>
    public void setStageClear(int instanceId, int stageId, int mode)//设置某副本当前关卡通过-闯天关单独处理
    {
        bool bExist = false;
        if (mode == 1)
        {
            foreach (InstancesStageInfo instanceInfo in m_PlayerInstanceStageInfo)
            {
                if (instanceInfo.instancesInfo.instancesMode == 1)
                {
                    bExist = true;
                    //判断是否是比较大的副本Id，如果是则修改
                    if (instanceInfo.instancesInfo.instancesId < instanceId)
                    {
                        // Ids are kept as bytes, so they must fit 0–255; a larger int is truncated
                        // by the cast.
                        instanceInfo.instancesInfo.instancesId = (byte)instanceId;
                        instanceInfo.stageId = (byte)stageId;
                    }//判断是当前通过的数值是否比保存的数值大，如果是则使用新的数值
                    else if (instanceInfo.instancesInfo.instancesId == instanceId && instanceInfo.stageId < stageId)
                    {
                        instanceInfo.stageId = (byte)stageId;
                    }
                }
            }
        }
        else
        {
            // For other modes, only the entry with the same instance and mode is touched, and its
            // stageId is only raised: stored 4 with a call of 3 stays 4.
            foreach (InstancesStageInfo instanceInfo in m_PlayerInstanceStageInfo)
            {
                if (instanceInfo.instancesInfo.instancesId == instanceId && instanceInfo.instancesInfo.instancesMode == mode)
                {
                    bExist = true;
                    if (instanceInfo.stageId < stageId)
                    {
                        instanceInfo.stageId = (byte)stageId;
                    }
                }
            }
        }
        //如果是没有该副本信息则加入副本信息
        if (!bExist)
        {
            InstancesInfo newInstanceInfo = new InstancesInfo();
            newInstanceInfo.instancesId = (byte)instanceId;
            newInstanceInfo.instancesMode = (byte)mode;
            InstancesStageInfo newStageInfo = new InstancesStageInfo();
            newStageInfo.instancesInfo = newInstanceInfo;
            newStageInfo.stageId = (byte)stageId;
            m_PlayerInstanceStageInfo.Add(newStageInfo);
        }
    }

    public List<PlayerArrayInfo> getPlayerArray()
    {
        return m_PlayerArrayInfoList;
    }
    //关卡是否可用 除了判断已通关的关卡外还要判断下一个关卡
    public bool isStageAvailable(int instanceId, int stageId, int mode)
    {
        // A stage is playable if it is already cleared or is exactly the next one to attempt.
        if (isStageCleared(instanceId, stageId, mode) || isStageNext(instanceId, stageId, mode))
        {
            return true;
        }
        return false;
    }
    /*是否已通关*/
    public bool isStageCleared(int instanceId, int stageId, int mode)
    {
        // Mode 1 compares against the running position. With instance 3 and stage 5 cleared, (2,
        // any) is true, (3, 5) is true and (3, 6) is false.
        if (mode == 1)
        {
            int insId = getInstance().getMaxClearInstanceId();
            if (insId > instanceId)
            {
                return true;
            }
            else
            {
                int stageid = getInstance().getMaxClearStageId();
                if (insId == instanceId && stageid >= stageId)
                {
                    return true;
                }
            }
            return false;
        }
        // Other modes are true when the matching record has reached stageId. With no record for
        // that instance and mode, the result is false.
        foreach (InstancesStageInfo instanceInfo in m_PlayerInstanceStageInfo)
        {
            if (instanceInfo.instancesInfo.instancesId == instanceId && instanceInfo.instancesInfo.instancesMode == mode
                 && (instanceInfo.stageId >= stageId))
            {
                return true;
            }
        }
        return false;
    }
    /*可闯关卡判断*/
    public bool isStageNext(int instanceId, int stageId, int mode)// 该关卡是否为当前可闯关卡
    {
        if (mode == 1)
        {
            int insId = getInstance().getMaxClearInstanceId();
            int stageid = getInstance().getMaxClearStageId();
            //由于副本信息是有顺序的，如果是同一副本的下一关则可以闯关
            if (insId == instanceId && stageid + 1 == stageId)
            {
                return true;
            }
            //如果该副本是当前可闯关副本的下一副本，则需要判断该副本的最后关卡和闯关副本的第一关卡
            if (insId + 1 == instanceId)
            {
                List<cap_instance_stage> stageListDetail = PersistenceGameData.getInstance().getStageByInstanceId(insId, 1);
                cap_instance_stage lastStage = stageListDetail[stageListDetail.Count - 1];
                List<cap_instance_stage> nextStageListDetail = PersistenceGameData.getInstance().getStageByInstanceId(instanceId, 1);
                cap_instance_stage firstStage = nextStageListDetail[0];
                if (lastStage.stage_id == stageid && firstStage.stage_id == stageId)
                {
                    return true;
                }
            }
            return false;
        }
        // The first record matching instance and mode decides at once; a record exists, so only
        // stageId + 1 qualifies.
        foreach (InstancesStageInfo instanceInfo in m_PlayerInstanceStageInfo)
        {
            if (instanceInfo.instancesInfo.instancesId == instanceId && instanceInfo.instancesInfo.instancesMode == mode)
            {
                if (instanceInfo.stageId + 1 == stageId)//该关卡是已通关关卡的下一个
                {
                    return true;
                }
                return false;
            }
        }

        //还没有该副本的闯关记录，可闯关卡为首关
        List<cap_instance_stage> stage = PersistenceGameData.getInstance().getStageByInstanceId(instanceId, mode);
        cap_instance_stage firstFubenStage = stage[0];
        if (firstFubenStage.stage_id == stageId)
        {
            int clearInstanceId = getInstance().getMaxClearInstanceId();
            int clearStageId = getInstance().getMaxClearStageId();
            
            // Mode-1 progress already beyond this instance unlocks its first stage in this mode.
            if (clearInstanceId > instanceId)
            {
                return true;
            }
            List<cap_instance_stage> perFubenStage = PersistenceGameData.getInstance().getStageByInstanceId(instanceId, 1);
            // When mode-1 progress sits in this same instance, it must have reached the instance's
            // last mode-1 stage.
            if (clearInstanceId == instanceId && clearStageId == perFubenStage[perFubenStage.Count-1].stage_id)
            {
                return true;
            }
        }
        return false;
    }
    //获取已通关的最大副本id 闯天关
    public int getMaxClearInstanceId()
    {
        // The value comes from the last mode-1 entry in list order. With no mode-1 entry it stays
        // 1.
        int instanceId = 1;//为初始化值，如果为1则代表玩家第一次进入
        foreach (InstancesStageInfo instanceInfo in m_PlayerInstanceStageInfo)
        {
            if (instanceInfo.instancesInfo.instancesMode == 1)
            {
                instanceId = instanceInfo.instancesInfo.instancesId;
            }
        }
        return instanceId;
    }
    //获取已通关的最大关卡id 闯天关
    public int getMaxClearStageId()
    {
        // Read from the last mode-1 entry in list order; 0 when none exists.
        int stageId = 0;
        foreach (InstancesStageInfo instanceInfo in m_PlayerInstanceStageInfo)
        {
            if (instanceInfo.instancesInfo.instancesMode == 1)
            {
                stageId = instanceInfo.stageId;
            }
        }
        return stageId;
    }
    //根据玩家等级获取可用的阵形
    public List<int> getCanUsedPlayerArray()
    {
        // The formation ids grow with level bands: below 10 gives 3 ids, below 20 gives 5, below
        // 30 gives 7, otherwise 9. For example, level 15 yields 2, 4, 5, 6, 8. A new list is built
        // on every call.
        int level = UserData.getInstance().getPlayerInfo().level;
        List<int> alist = new List<int>();
        if (level < 10) //new user
        {
            alist.Add(2);//"魔胎" 阵形"
            alist.Add(4);//"三绝" 阵形"
            alist.Add(5);//"马王" 阵形"
        }
        else if (level < 20)
        {
            alist.Add(2);//"魔胎" 阵形"
            alist.Add(4);//"三绝" 阵形"
            alist.Add(5);//"马王" 阵形"
            alist.Add(6);//"七星" 阵形"
            alist.Add(8);//"盘龙" 阵形"
        }
        else if (level < 30)
        {
            alist.Add(1);//"金杵阵" 阵形"
            alist.Add(2);//"魔胎" 阵形"
            alist.Add(4);//"三绝" 阵形"
            alist.Add(5);//"马王" 阵形"
            alist.Add(6);//"七星" 阵形"
            alist.Add(8);//"盘龙" 阵形"
            alist.Add(9);//"鱼龙" 阵形"
        }
        else
        {
            alist.Add(1);//"金杵阵" 阵形"
            alist.Add(2);//"魔胎" 阵形"
            alist.Add(3);//"迷魂" 阵形"
            alist.Add(4);//"三绝" 阵形"
            alist.Add(5);//"马王" 阵形"
            alist.Add(6);//"七星" 阵形"
            alist.Add(7);//"天罡" 阵形"
            alist.Add(8);//"盘龙" 阵形"
            alist.Add(9);//"鱼龙" 阵形"
        }
        return alist;
    }
}
