/*
 * Menu layer whose buttons open plant screens. On Start it registers with LayerManager and adds a
 * guide step. Three handlers create prefabs with no parent at x 1000, z -2. The detail handler
 * loads PlantScene, and Close unregisters the layer and returns to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteHouseMainLayer : MonoBehaviour {
	
	public List<Camera> m_cameraList;
	
    void Start()
    {	
		// 注册ui层
		LayerManager.getInstance().addLayer(gameObject);  

		// add guide step
		GuideManager.getInstance().AddStep(m_cameraList);
    }
	
	void ShowPlantSkillUpgrade(GameObject item)
	{
		CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/Skill/UIPlantSkillLayer",null,new UnityEngine.Vector3(1000f, 0f, -2f));
	}
	
	void ShowPlantUpgrade(GameObject item)
	{
		CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/UIPlantEvolution",null,new UnityEngine.Vector3(1000f, 0f, -2f));
	}
	
	void ShowPlantMix(GameObject item)
	{
		CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/UIMaterialMix",null,new UnityEngine.Vector3(1000f, 0f, -2f));
	}
	
	void ShowPlantDetail(GameObject item)
	{
		CommonFunc.LoadNewLevel("PlantScene");	
	}
	
	void Close(GameObject item)
	{
		LayerManager.removeLayer(gameObject);
		CommonFunc.LoadNewLevel("MainMenuScene");
	}
}
