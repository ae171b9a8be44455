/*
 * Builds the world map's instance group buttons from game data and the player's progress, and
 * clicks on them open the scene manager's instance map. A group is enabled when the first stage of
 * its first mode-1 instance is cleared or is the next stage. A group that is closed, missing, or
 * has no instance or stage shows as a not-open slot.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

public class WorldMapUI : MonoBehaviour
{
	public InstanceSceneManager SceneManager;
	public UIInstanceGroupBtnWidget[] UI_InstanceBtns;
	public List<Camera> m_CamerList;
	
	private List<cap_instance> m_CurrectInstanceInfo;
	
	void Start () 
	{
		SoundPlayer.getInstance().playBgMusicById(1003);
		MatchMainLayer.SetPvpReturnState(false);
		LayerManager.getInstance().addLayer(gameObject);
		refreshWorldMap();
		GuideManager.getInstance().AddStep(m_CamerList);
	}
	
	/// <summary>
	/// 刷新世界地图
	/// </summary>
	public void refreshWorldMap()
	{
		List<cap_instance_group> mGroupList = PersistenceGameData.getInstance().getInstanceGroupList();
		for(int i=0; i<UI_InstanceBtns.Length; i++)
		{
			// Buttons beyond the group count get the not-open state.
			if(i>=mGroupList.Count)
			{
				UI_InstanceBtns[i].setInstanceGroupBtn(false, false);
			}
			else
			{
				cap_instance_group group = mGroupList[i];
				// The group is stored before the checks, so the click handler knows which group
				// each button stands for.
				UI_InstanceBtns[i].InstanceGroup = group;
				if(group.is_open!=1)
				{
					UI_InstanceBtns[i].setInstanceGroupBtn(false, false);	
					continue;
				}
				List<cap_instance> mInstanceList = PersistenceGameData.getInstance().getInstanceByGroupId(group.group_id, 1);
				if(mInstanceList == null || mInstanceList.Count == 0)
				{
					UI_InstanceBtns[i].setInstanceGroupBtn(false, false);
					continue;
				}
				cap_instance instance = mInstanceList[0];
				List<cap_instance_stage> mStageList = PersistenceGameData.getInstance().getStageByInstanceId(instance.instance_id, 1);
				if(mStageList == null || mStageList.Count == 0)
				{
					UI_InstanceBtns[i].setInstanceGroupBtn(false, false);
					continue;
				}
				cap_instance_stage stage = mStageList[0];
				// Example: a group whose first stage is the next stage gets (true, true). An open
				// group whose first stage is neither cleared nor next gets (true, false), locked
				// without the empty-slot text.
				if(UserInstanceData.getInstance().isStageCleared(instance.instance_id, stage.stage_id, 1) || UserInstanceData.getInstance().isStageNext(instance.instance_id, stage.stage_id, 1))
				{
					// available
					UI_InstanceBtns[i].setInstanceGroupBtn(true, true);
				}
				else 
				{
					UI_InstanceBtns[i].setInstanceGroupBtn(true, false);	
				}
			}
		}
	}
	
	void OnDestroy()
	{
		LayerManager.removeLayer(gameObject);
	}
	
	private void OnInstanceGroupClick(GameObject obj)
	{
		UIInstanceGroupBtnWidget btn = obj.GetComponent<UIInstanceGroupBtnWidget>();
		if(btn != null)
		{
			// The chosen group is stored in the CurrectInstanceInfo singleton before the instance
			// map is shown.
			CurrectInstanceInfo.getInstance().InstanceGroupInfo = btn.InstanceGroup; 
			SceneManager.showInstanceMap();
		}
	}
		
	void OnMyCityClicked(GameObject obj)
	{
		CommonFunc.LoadNewLevel("MainMenuScene");
	}
	
}
