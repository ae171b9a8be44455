/*
 * Holds the icon id and quality for one plant row in a list. It builds that row from the PlantNode
 * prefab, ties the row to the menu group at its index, and can redraw an existing row with the
 * same data.
 */
using UnityEngine;

public class PlantNodeInfo : ListNode
{
	public int quality;
	public PlantNodeInfo()
	{
	}
	
	public PlantNodeInfo(PlantNodeInfo info)
	{
		iconId = info.iconId;
		quality = info.quality;
	}
	
	public override GameObject CreateNewItem (Transform parent, Vector3 localPosition, int idx, MenuGroup menuGroup)
	{
		GameObject obj = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/PlantNode",
			parent,
			localPosition);
		// If the prefab fails to load, the empty result is returned without any setup.
		if (obj) {
			UIPlantListItem obj2 = obj.GetComponent<UIPlantListItem>();
			obj2.GetComponent<MenuGroupItem>().m_menuGroup = menuGroup;
			obj2.GetComponent<MenuGroupItem>().m_index = idx;
			obj2.GetComponent<MenuGroupItem>().mScaleChange = true;
			obj2.GetComponent<UIPlantListItem>().ShowInfo(iconId, quality);
		}
		
		return obj;
	}
	
	public override void ShowInfo(GameObject item)
	{
		item.GetComponent<UIPlantListItem>().ShowInfo(iconId, quality);
	}
}
