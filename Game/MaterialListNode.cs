using UnityEngine;

/// <summary>
/// Material list node.
/// </summary>
public class MaterialListNode : ListNode
{
	/// <summary>
	/// The number.
	/// </summary>
	public int num;
	
	/// <summary>
	/// The empty constructor is kept next to the copy constructor.
	/// </summary>
	public MaterialListNode()
	{
	}
	
	/// <summary>
	/// Initializes a new instance of the MaterialListNode class.
	/// </summary>
	/// <param name='info'>
	/// Info.
	/// </param>
	public MaterialListNode(MaterialListNode info)
	{
		iconId = info.iconId;
		num = info.num;
	}
	
	/// <summary>
	/// Creates the new item.
	/// </summary>
	/// <returns>
	/// The new item.
	/// </returns>
	/// <param name='parent'>
	/// Parent.
	/// </param>
	/// <param name='localPosition'>
	/// Local position.
	/// </param>
	/// <param name='idx'>
	/// Index.
	/// </param>
	/// <param name='menuGroup'>
	/// Menu group.
	/// </param>
	public override GameObject CreateNewItem(Transform parent, Vector3 localPosition, int idx, MenuGroup menuGroup)
	{
		GameObject item = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/MaterialNode2",
			parent, localPosition);
		
		// The node is filled only when the prefab was created; a null item is returned as is.
		if (item)
		{
			UIMaterialListItem info = item.GetComponent<UIMaterialListItem>();
			
			info.GetComponent<MenuGroupItem>().m_menuGroup = menuGroup;
			info.GetComponent<MenuGroupItem>().m_index = idx;
			
			// Turns off the menu group's scale change for these nodes.
			info.GetComponent<MenuGroupItem>().mScaleChange = false;
			
			info.GetComponent<UIMaterialListItem>().ShowInfo(iconId, num);
		}
		
		return item;
	}
	
	/// <summary>
	/// Shows the info.
	/// </summary>
	/// <param name='item'>
	/// Item.
	/// </param>
	public override void ShowInfo(GameObject item)
	{
		item.GetComponent<UIMaterialListItem>().ShowInfo(iconId, num);
	}
}
