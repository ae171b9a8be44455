/*
 * Screen listing up to four instances of the group chosen in CurrectInstanceInfo. On enable it
 * sets placeholder text, registers with LayerManager and fills its buttons from
 * PersistenceGameData. A button is clickable only when the first stage of its instance is cleared
 * or is next for the player. Clicking stores the instance and its first stage, then asks
 * InstanceSceneManager to show the stage map.
 */
using UnityEngine;

public class InstanceMap : MonoBehaviour {
	
	public UIInstanceBtnWidget[] InstanceBtns;
	public UILabel InstanceName;
	public InstanceSceneManager SceneManager;
	
	/// <summary>
	/// InstanceSceneManager.showInstanceMap hands these cameras to GuideManager.AddStep.
	/// </summary>
	public System.Collections.Generic.List<Camera> m_cameraList;
	void OnEnable(){
		// Placeholder names are set first, and refreshInstanceMap then overwrites those it has
		// data for.
		InitUIText();
		LayerManager.getInstance().addLayer(this.gameObject);
		refreshInstanceMap();
	}
	
	void OnDisable(){
		LayerManager.removeLayer(this.gameObject);
	}
	
	void InitUIText()
	{
		InstanceName.text = StringInfo.getString(StringInfo.STR_INSTANCE_UNKNOWN_INSTANCE);
		for(int i=0;i<InstanceBtns.Length;i++)
			InstanceBtns[i].InstanceName.text = StringInfo.getString(StringInfo.STR_INSTANCE_UNKNOWN_STAGE);
	}
	
	public void refreshInstanceMap(){
		// Requires InstanceGroupInfo to be set before this object is enabled.
		InstanceName.text = CurrectInstanceInfo.getInstance().InstanceGroupInfo.group_name;
		
		int mapId = CurrectInstanceInfo.getInstance().InstanceGroupInfo.group_id;
		// The second argument 1 is the mode, the same value OnInstanceClicked stores.
		System.Collections.Generic.List<cap_instance> instanceList =PersistenceGameData.getInstance().getInstanceByGroupId(mapId,1);
		
		// There are four fixed slots, so InstanceBtns needs at least four entries. Instances
		// beyond the fourth are not shown, and slots without an instance are hidden.
		for(int i=0;i<4;i++){
			if(i>=instanceList.Count){
				InstanceBtns[i].gameObject.SetActiveRecursively(false);
			}else{
				cap_instance instance = instanceList[i];
				System.Collections.Generic.List<cap_instance_stage> stageList =PersistenceGameData.getInstance().getStageByInstanceId(instance.instance_id,1);
				// An instance with no stages in this mode gets no button.
				if(stageList == null || stageList.Count==0){
					InstanceBtns[i].gameObject.SetActiveRecursively(false);
				}else{
 					cap_instance_stage stage = stageList[0];
					
					// The unlock check looks only at the first stage of the instance.
					if(UserInstanceData.getInstance().isStageCleared(instance.instance_id,stage.stage_id,1) || UserInstanceData.getInstance().isStageNext(instance.instance_id,stage.stage_id,1)){
						InstanceBtns[i].setInstanceBtn(instance,true);
					}else{
						InstanceBtns[i].setInstanceBtn(instance,false);
					}
				}
			}
		}
	}
	
	void OnCloseClicked(){
		SceneManager.showWorldMap();
	}
	
	void OnInstanceClicked(GameObject btn){
		
		CurrectInstanceInfo.getInstance().InstanceInfo = btn.GetComponent<UIInstanceBtnWidget>().Instance;
		CurrectInstanceInfo.getInstance().Mode = 1;
		
		System.Collections.Generic.List<cap_instance_stage> stageList =PersistenceGameData.getInstance().getStageByInstanceId(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id,CurrectInstanceInfo.getInstance().Mode);
		// Taking stage 0 relies on the refresh, which enables only buttons whose instance has at
		// least one stage.
		CurrectInstanceInfo.getInstance().StageInfo = stageList[0];
		
		SceneManager.showStageMap();
	}
}
