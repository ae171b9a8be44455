/*
 * Drives one warehouse grid slot in three states: filled with an item icon and count, idle and
 * empty, or locked.
 */
using UnityEngine;

public class WarehouseItem : MonoBehaviour {
	public PlantIcon m_plantIcon;
	public UILabel m_num;
    public UISprite m_lock;

    public void SetInfo(int icon, int num)
    {
        m_lock.gameObject.SetActiveRecursively(false);
        m_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM, icon);
        m_num.text = CommonFunc.GetShowValue(num);
    }

	public void SetNum(int num) {
        m_num.text = CommonFunc.GetShowValue(num);
	}

    /// <summary>
    /// An empty slot has its icon and lock hidden, and its MenuGroupItem, if present, is marked not
    /// pressable and not click-only.
    /// </summary>
    public void Idle() {
        m_plantIcon.gameObject.SetActiveRecursively(false);
        m_num.text = string.Empty;
        m_lock.gameObject.SetActiveRecursively(false);
        MenuGroupItem item = gameObject.GetComponent<MenuGroupItem>();
        if (item)
        {
            item.mNoPress=true;
            item.mJustCanClick = false;
        }
    }

    /// <summary>
    /// A locked slot shows only the lock sprite and sets mJustCanClick, while mNoPress keeps its
    /// previous value.
    /// </summary>
    public void Lock(){
        m_plantIcon.gameObject.SetActiveRecursively(false);
        m_num.text = string.Empty;
        m_lock.gameObject.SetActiveRecursively(true);
        MenuGroupItem item = gameObject.GetComponent<MenuGroupItem>();
        if (item)
        {
            item.mJustCanClick = true;
        }
    }
}
