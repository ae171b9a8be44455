/*
 * Shows a list of ListNode rows in a UIGrid and keeps each node's data in m_iconIdList at the same
 * index as its row and its menu-group entry. Rows are rebuilt, replaced or removed by that index.
 */
using System.Collections.Generic;
using TaltaNex.Communion;
using UnityEngine;


public class UIListLayer : MonoBehaviour
{
	public UIGrid mListParent;
	public MenuGroup m_group;
	List<ListNode> m_iconIdList = new List<ListNode>();
	GameObject mReceiver;
	
	public void ShowList<T>(List<T> iconIdList, GameObject receiver, string receiveName) where T : ListNode
	{
		mReceiver = receiver;
		m_iconIdList.Clear();
		foreach (T info in iconIdList) {
			m_iconIdList.Add(info);
		}
		// Old rows and group entries are cleared before the rebuild, so indices start again at 0.
		CommonFunc.DestroyAllChild(mListParent.transform);
		m_group.m_MenuGroup.Clear();
		for (int i=0; i<iconIdList.Count; ++i) {
			T info = iconIdList[i];
			GameObject node = info.CreateNewItem(mListParent.transform, new Vector3(0, 0, -1), i, m_group);
			if (node) {
				m_group.m_MenuGroup.Add(node);
				if (mReceiver) { 
					m_group.m_CallbackName = receiveName;
				    m_group.m_Target = mReceiver;
				}
			}
		}
		
		mListParent.repositionNow = true;
	}
	
	public void SetNodeItem<T>(int idx, T info) where T : ListNode 
	{
		if (idx >= 0 && idx < m_iconIdList.Count) {
			m_iconIdList[idx] = info;
			info.ShowInfo(mListParent.transform.GetChild(idx).gameObject);
		}
	}
	
	public void DestroyList()
	{
		Destroy(gameObject);
	}
	
	public void DeleteItemByIdx(int idx)
	{
		m_iconIdList.RemoveAt(idx);
		m_group.DelItem(idx);
		// DestroyImmediate lets Reposition lay out the grid without this row in the same frame.
		// idx must be a valid index into every list.
		GameObject.DestroyImmediate(mListParent.transform.GetChild(idx).gameObject);
		mListParent.Reposition();
	}
}
