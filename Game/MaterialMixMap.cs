using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Material mix map.
/// </summary>
public class MaterialMixMap : MonoBehaviour {

	
	/// <summary>
	/// The material roadmap list.
	/// </summary>
	List<material_roadmap> materialRoadmapList;
	
	/// <summary>
	/// The material roadmap parent.
	/// </summary>
	public Transform m_materialRoadmapParent;
	
	/// <summary>
	/// The arrow object.
	/// </summary>
	public GameObject arrowObj;
	// Use this for initialization
	void Start () {
		HideSelf();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init()
	{
		ShowSelf();
		// One node more than the roadmap has entries; the extra last node is the placeholder with
		// no material.
		for(int i = 0 ; i < materialRoadmapList.Count + 1; i++)
		{
			//第一行靠右，第二行靠左
			Vector3 pos = SetItemPosition(i);
			GameObject item = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/MaterialMixMapNode",m_materialRoadmapParent,pos);
			MaterialMixMapItem info = item.GetComponent<MaterialMixMapItem>();
			// Only real roadmap entries get a name and icon; the trailing node keeps just its
			// label.
			if (i < materialRoadmapList.Count)
			{
				info.m_name.text = materialRoadmapList[i].material_name;
			ResourceLoader.getInstance().getIconById(materialRoadmapList[i].material_id, info.m_icon);
			}
			else
			{
				info.m_name.text = "敬请期待";
				// The placeholder label is moved to the node centre because it has no icon beside
				// it.
				info.m_name.transform.localPosition = new Vector3(0,0,0) ;
			}
		}
		
		// One arrow per roadmap entry, linking node i to node i+1, so there are none after the
		// placeholder.
		for(int i = 0 ; i < materialRoadmapList.Count ; i++)
		{
			GameObject obj = CommonFunc.CreateGameObject(m_materialRoadmapParent.gameObject,arrowObj);
			UISprite sprite = obj.GetComponentInChildren<UISprite>();
			Vector3 pos = SetArrowPosition(i);
			sprite.transform.localPosition = pos;
			// Arrows at positions 2 and 5 of each six-node cycle join one row to the next and
			// point down.
			if (i % 6 == 2 || i % 6 == 5)
			{
				sprite.transform.Rotate(new Vector3(0,0,270));
			}
			else if(i % 6 > 2)
			{
				sprite.transform.Rotate(new Vector3(0,0,180));
			}
			
		}
	}
	
	/// <summary>
	/// Inits the material roadmap list.
	/// </summary>
	public void InitMaterialRoadmapList(int material_id)
	{
		materialRoadmapList = new List<material_roadmap>();
		// The list built first is replaced at once; Init reads whatever this call returns.
		materialRoadmapList = PersistenceGameData.getInstance().getMaterialRoadmap(material_id);
	}
	
	/// <summary>
	/// Raises the close button click event.
	/// </summary>
	void CloseButtonClick()
	{
		HideSelf();
	}
	
	/// <summary>
	/// Hides the self.
	/// </summary>
	void HideSelf()
	{
		// Nodes and arrows are children of this parent, so hiding wipes them and Init must rebuild
		// them.
		CommonFunc.DestroyAllChild(m_materialRoadmapParent);
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Shows the self.
	/// </summary>
	public void ShowSelf()
	{
		gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Resets the map.
	/// </summary>
	public void ResetMap()
	{
		m_materialRoadmapParent.GetComponent<UIDraggablePanel>().SetDragAmount(0,0,false);
		
	}
	/// <summary>
	/// Sets the position of the item.
	/// </summary>
	/// <returns>
	/// The item position.
	/// </returns>
	Vector3 SetItemPosition(int i)
	{
		Vector3 vec = new Vector3();
		// Positions 0 to 2 of each six-node cycle go left to right as created.
		if (i % 6 <= 2)
		{
			vec = CommonFunc.GetListItemPosition(new Vector3(-180,80 - (i*20+(i/3) * 150),0),1 + i%3,i%3 , 180 ,20);
			
		}
		else
		{
			// Positions 3 to 5 swap their first and last columns, so 3 and 5 trade places and the
			// row reads right to left; e.g. i=3 becomes 5, which is column 2 of row 1.
			if (i % 3 == 0)
			{
				i+=2;
			}
			else if(i % 3 == 1)
			{
				i = i;
			}
			else
			{
				i -=2;
			}
			vec = CommonFunc.GetListItemPosition(new Vector3(-180,80 - (i*20+(i/3) * 150),0),1 + i%3,i%3 , 180 ,20);
		}
		
		return vec;
	}
	/// <summary>
	/// Sets the position of the arrow.
	/// </summary>
	/// <returns>
	/// The arrow position.
	/// </returns>
	Vector3 SetArrowPosition(int i)
	{
		Vector3 vec = new Vector3();
		// Arrows 2 and 5 are vertical and get their own bases; the rest sit between two nodes of
		// one row.
		if (i % 6 != 2 && i%6 != 5)
		{
			if (i % 6 <= 2)
			{
			}
			else
			{
				// In a mirrored row, 3 becomes 4 and 4 becomes 3, placing each arrow between the
				// swapped nodes.
				if (i % 3 == 0)
				{
					i+=1;
				}
				else
				{
					i-=1;
				}
			}
			vec = CommonFunc.GetListItemPosition(new Vector3(-90,70 - (i*20+(i/3) * 150),0),1 + i%3,i%3 , 180 ,20);
			
		}
		else if(i % 6 == 2)
		{

			// The down arrow after position 2 sits under the right-hand node of the first row.
			vec = CommonFunc.GetListItemPosition(new Vector3(-180,-40 - (i*20+(i/3) * 150),0),1 + i%3,i%3 , 180 ,20);
		}
		else
		{
			// The down arrow after position 5 sits under the left-hand node, hence the base x of
			// -540.
			vec = CommonFunc.GetListItemPosition(new Vector3(-540,0 - (i*20+(i/3) * 150),0),1 + i%3,i%3 , 180 ,20);
		}
		return vec;
	}
}
