/*
 * Tracks which item in a list of menu items is selected and shows the matching content view. Items
 * call SelectItem on click; it updates the old and current indices, swaps content views, resets
 * the optional panel and sends m_CallbackName with the index to m_Target. Each MenuGroupItem sets
 * its own look by comparing its m_index with m_currentSelectItem, so those indices must match list
 * positions. DelItem keeps that true when an item is removed.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class MenuGroup : MonoBehaviour
{
    public int m_currentSelectItem;
    public int m_oldSelectItem;
    public float OnClickTime;
    //菜单组
	public List<GameObject> m_MenuGroup;
    //对应的内容
	public List<GameObject> m_ContentViewList = new List<GameObject>();
    public GameObject m_Target;
    public UIDraggablePanel m_panel;
    public string m_CallbackName = string.Empty;

    // Use this for initialization
    void Awake()
    {
        // Leaves only the content at m_currentSelectItem active.
        if (m_ContentViewList.Count != 0)
        {
            for (int i = 0; i < m_ContentViewList.Count; i++)
            {
                if (i == m_currentSelectItem)
                {
                    m_ContentViewList[i].SetActiveRecursively(true);
                }
                else
                {
                    m_ContentViewList[i].SetActiveRecursively(false);
                }
            }
        }
    }

    public void MenuGroupRefresh()
    {
        foreach (GameObject item in m_MenuGroup)
        {
            MenuGroupItem menuItem = item.GetComponent<MenuGroupItem>();
            menuItem.MenuItemRefresh();
        }
    }

    public void SendMessageToTarget(int index)
    {
        if (m_Target != null)
        {
            m_Target.SendMessage(m_CallbackName, index);
        }
    }

	public void SelectItem(int index )
    {
        OnClickTime = Time.realtimeSinceStartup;

        // Reselecting the current item still notifies the target but changes nothing else.
        if (m_currentSelectItem == index)
        {
            SendMessageToTarget(index);
            return;
        }
        //取消上一个选中的显示
        MenuGroupItem oldSelectItem = m_MenuGroup[m_currentSelectItem].GetComponent<MenuGroupItem>();
        oldSelectItem.SelectOther();

        //显示相对应的Content
        if (m_ContentViewList.Count != 0)
        {
            // Both lookups run before m_currentSelectItem is updated, so the old index hides the
            // old view.
            m_ContentViewList[m_currentSelectItem].SetActiveRecursively(false);
            m_ContentViewList[index].SetActiveRecursively(true);
            
			//SendMessage refresh request
			m_ContentViewList[index].SendMessage("OnActive",null,SendMessageOptions.DontRequireReceiver);
        }
        m_oldSelectItem = m_currentSelectItem;
        m_currentSelectItem = index;

        if (m_panel != null)
            m_panel.ResetPosition();

        SendMessageToTarget(index);
	}

    public int GetSelectItem()
    {
        return m_currentSelectItem;
    }

    public int GetOldSelectItem()
    {
        return m_oldSelectItem;
    }


    //重设下标为默认,并且刷新界面显示
    public void Reset()
    {
        // Only the indices and item visuals are reset; content views keep their active state.
        m_currentSelectItem = 0;
        m_oldSelectItem = 0;

        MenuGroupRefresh();
    }

    //设置下标,并且刷新界面显示
    public void SetNewSelectItem(int newSelectItem)
    {
        // Changes item visuals only; no content is switched and no target is notified.
        m_oldSelectItem = m_currentSelectItem;
        m_currentSelectItem = newSelectItem;

        MenuGroupRefresh();
    }

    //private Idx
    private int GetNewSelectIdx()
    {
        // Chooses the selection to keep when the selected item is deleted and writes it into
        // m_currentSelectItem. For three items, deleting the last (index 2) moves the selection to
        // 1. A sole item gives -1. The first or a middle item keeps its index, because the next
        // item slides into that slot.
        int bound = m_MenuGroup.Count;

        //当前选中的元素是列表中最后一个
        if (m_currentSelectItem + 1 == bound)
        {
            if (bound >= 2)
            {
                m_currentSelectItem = bound - 2;
            }
            else
            {
                m_currentSelectItem = -1;
            }
        }
        //当前选中的元素是列表中第一个
        else if (m_currentSelectItem == 0)
        {
            //列表中还有元素
            if (bound > 1)
            {
                m_currentSelectItem = 0;
            }
            //列表中无元素
            else
            {
                m_currentSelectItem = -1;
            }
        }

        return m_currentSelectItem;
    }

    //开始改变的下标
    private void ChangeMenuGroupItemIdx(int beginIdx)
    {
        // Lowers m_index by one for each item after the removed one, so the indices again match
        // list positions.
        for (int i = beginIdx; i < m_MenuGroup.Count; i++)
        {
            MenuGroupItem groupItem = m_MenuGroup[i].GetComponent<MenuGroupItem>();
            if (groupItem)
            {
                int idx = groupItem.m_index;
                m_MenuGroup[i].GetComponent<MenuGroupItem>().m_index = idx - 1;
            }
        }
    }

    //return del idx after deleted
    public int DelItem(int idx)
    {
        // Removes only from m_MenuGroup; the GameObject and the content list stay as they are.
        // With current 3 and idx 1, the result is 2; with current 0, it stays 0.
        if (m_currentSelectItem != idx)
        {
            //改变菜单项下标
            ChangeMenuGroupItemIdx(idx + 1);

            //list remove Item
            m_MenuGroup.RemoveAt(idx);

            if (m_currentSelectItem < idx)
            {
                return m_currentSelectItem;
            }
            else
            {
                --m_currentSelectItem;
                return m_currentSelectItem;
            }
        }
        else
        {
            int newSelectIdx = GetNewSelectIdx();

            //改变菜单项下标
            ChangeMenuGroupItemIdx(idx + 1);

            //list remove Item
            m_MenuGroup.RemoveAt(idx);

            m_currentSelectItem = newSelectIdx;
            if (m_currentSelectItem != -1)
            {
                // Highlights the item that now holds the selection.
                MenuGroupItem groupItem = m_MenuGroup[m_currentSelectItem].GetComponent<MenuGroupItem>();
                groupItem.SelectThis();
            }
            return newSelectIdx;
        }
    }
}
