/*
 * Wraps one shared UIListLayer. The first ShowList instantiates the list prefab under the receiver
 * and pushes the receiver as a normal layer in LayerManager; later calls reuse that list until
 * DestroyList. SetNodeItem, DeleteItemByIdx and GetSelectIdx forward to the current list and need
 * ShowList to have run first. ListNode is the item base type.
 */
using UnityEngine; 
using System.Collections.Generic;


public class ListManager
{
	private static ListManager instance;
	
	private UIListLayer m_listLayer;
	
	public static ListManager getInstance()
	{
		if(instance == null)
			instance = new ListManager();
		
		return instance;
	}
	
	public void ShowList<T>(List<T> iconIdList, GameObject receiver, string receiveName, bool isNotChangeDepth) where T: ListNode
	{
		if(m_listLayer == null)
		{
			GameObject obj = CommonFunc.CreateGameObjectByPath("Prefab/Common/List/UIListLayer", receiver.transform, new Vector3(100f, 0f, 0f));
			
			m_listLayer = obj.GetComponent<UIListLayer>();
			
			// The receiver is pushed only if it isn't already the last normal layer, so it isn't
			// stacked twice; isNotChangeDepth keeps its camera depths unchanged.
			if( LayerManager.getInstance().IsLastExist(receiver) == false)
			{
				if(isNotChangeDepth == false)
				{
					LayerManager.getInstance().addLayer(receiver);		
				}
				else
				{
					LayerManager.getInstance().addLayerWithoutChangeDepth(receiver);					
				}
			}			
		}
		
		m_listLayer.ShowList(iconIdList, receiver, receiveName);
	}
	
	/// <summary>
	/// Behaves like the four-argument overload with isNotChangeDepth false.
	/// </summary>
	public void ShowList<T>(List<T> iconIdList, GameObject receiver, string receiveName) where T: ListNode
	{
		
		if(m_listLayer == null)
		{
			GameObject obj = CommonFunc.CreateGameObjectByPath("Prefab/Common/List/UIListLayer", receiver.transform, new Vector3(100f, 0f, 0f));
			
			m_listLayer = obj.GetComponent<UIListLayer>();
			
			if( LayerManager.getInstance().IsLastExist(receiver) == false)
				LayerManager.getInstance().addLayer(receiver);			
		}
		
		m_listLayer.ShowList(iconIdList, receiver, receiveName);
	}
	
	public void SetNodeItem<T>(int idx, T info) where T : ListNode
	{
		m_listLayer.SetNodeItem<T>(idx, info);
	}
	
	public void DestroyList()
	{		
		m_listLayer.DestroyList();
		// Clearing the field lets the next ShowList create and register a new list.
		m_listLayer = null;
	}
	
	public void DeleteItemByIdx(int idx)
	{
		m_listLayer.DeleteItemByIdx(idx);
	}
	
	public int GetSelectIdx()
	{
		return m_listLayer.m_group.GetSelectItem();
	}
}

public class ListNode 
{
	
	public int iconId;
	
	public ListNode()
	{
	}
	
	public ListNode(ListNode node)
	{
		this.iconId = node.iconId;
	}
	
	/// <summary>
	/// The base versions only log, and CreateNewItem returns null; subclasses override both to
	/// build and fill a row.
	/// </summary>
	public virtual GameObject CreateNewItem(Transform parent, Vector3 localPosition, int idx, MenuGroup menuGroup)
	{
		Debug.Log("Can not Run in here ,you must jicheng it");
		return null;
	}
	
	public virtual void ShowInfo(GameObject item)
	{
		Debug.Log("Can not Run in here ,you must jicheng it");
	}
}
