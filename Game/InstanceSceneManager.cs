/*
 * Switches between the world map, the instance map and the stage map by activating or deactivating
 * their objects. refreshMaps updates the world map and whichever other maps are active. On Start
 * it consumes the CurrectInstanceInfo flags to open the stage map directly.
 */
using UnityEngine;

public class InstanceSceneManager : MonoBehaviour {
	
	public WorldMapUI UI_WorldMap;
	public InstanceMap InstanceMap;
	public StageMap StageMap;
	
	void Start () {
		
		if(CurrectInstanceInfo.getInstance().ShowStage){
			// The flag is cleared before use, so a later scene load does not reopen the stage map.
			CurrectInstanceInfo.getInstance().ShowStage = false;
			StageMap.gameObject.SetActiveRecursively(true);
		}
		
		if(CurrectInstanceInfo.getInstance().ShowTaskStage){
			CurrectInstanceInfo.getInstance().ShowTaskStage = false;
			StageMap.gameObject.SetActiveRecursively(true);
		}
	}
	
	public void showInstanceMap(){
		StageMap.gameObject.SetActiveRecursively(false);
		InstanceMap.gameObject.SetActiveRecursively(true);
		GuideManager.getInstance().AddStep(InstanceMap.m_cameraList);	
	}
	
	public void showWorldMap(){
		// The world map is shown by hiding the other two, and UI_WorldMap itself is not toggled.
		StageMap.gameObject.SetActiveRecursively(false);
		InstanceMap.gameObject.SetActiveRecursively(false);
	}
	
	public void showStageMap(){
		InstanceMap.gameObject.SetActiveRecursively(false);
		StageMap.gameObject.SetActiveRecursively(true);
	}
	
	public void refreshMaps(){
		UI_WorldMap.refreshWorldMap();
		
		// Only active maps are refreshed, since inactive ones refresh when they are enabled.
		if(InstanceMap.gameObject.active){
			InstanceMap.refreshInstanceMap();
		}
		
		if(StageMap.gameObject.active){
			StageMap.refreshStageMap();
		}
	}
}
