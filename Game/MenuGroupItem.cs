/*
 * Shows one menu item as selected or unselected and reports clicks to its MenuGroup. SelectThis
 * and SelectOther swap the two sprites and set the tint. When mScaleChange is set, they also add a
 * 0.2-second TweenScale between 1 and 1.1, which removes itself through TweenFinish.
 */
using UnityEngine;

public class MenuGroupItem : MonoBehaviour
{
    public GameObject m_selectSprite;
    public GameObject m_unselectSprite;

    //丢染色的sprite，用隐藏、显示区分选中状态
    public UISprite    m_colorSprite;
    public MenuGroup   m_menuGroup;
    public Color       m_selectColor = Color.white;
    /// <summary>
    /// Must equal this item's position in the group's list: MenuItemRefresh compares it with
    /// m_currentSelectItem, and clicks pass it to SelectItem.
    /// </summary>
    public int         m_index;

    //选是否改变大小
    public bool mScaleChange;
    //just can click
    public bool mNoPress;
    //set jsut can click
    public bool mJustCanClick;
    private TweenScale m_scale;

    void Start()
    {
        MenuItemRefresh();
    }

    public void MenuItemRefresh()
    {
        if (m_index == m_menuGroup.m_currentSelectItem)
        {
            SelectThis();
        }
        else
        {
            SelectOther();
        }
    }

    /// <summary>
    /// With mJustCanClick, a click only notifies the target and the selection stays the same. With
    /// mNoPress, clicks are ignored. Otherwise the item selects itself and the group updates.
    /// </summary>
    private void OnClick()
    {
        if (mJustCanClick)
        {
            m_menuGroup.SendMessageToTarget(m_index);
        }
        else if (!mNoPress)
        {
            SelectThis();

            m_menuGroup.SelectItem(m_index);
        }
    }

    public void SelectThis()
    {
        if (m_selectSprite != null)
        {
            m_selectSprite.SetActiveRecursively(true);
        }
        if (m_unselectSprite != null)
        {
            m_unselectSprite.SetActiveRecursively(false);
        }

        if (m_colorSprite != null)
        {
            m_colorSprite.color = m_selectColor;
        }

        StartBig();
    }

    void StartBig()
    {
        if(!mScaleChange)
        {
            return;
        }
        //tween in progress 
        if(m_scale!=null)
        {
            return;
        }

        //add the tweenScale to gameobject
        m_scale = gameObject.AddComponent<TweenScale>();
        // When done, the tween calls TweenFinish on this object, which destroys the tween and
        // clears m_scale so the next tween can start.
        m_scale.callWhenFinished = "TweenFinish";
        m_scale.eventReceiver = gameObject;
        m_scale.from = new Vector3(1.0f, 1.0f, 1.0f);
        m_scale.to = new Vector3(1.1f, 1.1f, 1.1f);
        m_scale.duration = 0.2f;
    }

    void StartSmall()
    {
        if (!mScaleChange)
        {
            return;
        }

        //tween in progress
        if (m_scale != null)
        {
            return;
        }

        //add the tweenScale to gameobject
        m_scale = gameObject.AddComponent<TweenScale>();
        m_scale.callWhenFinished = "TweenFinish";
        m_scale.eventReceiver = gameObject;
        m_scale.to = new Vector3(1.0f, 1.0f, 1.0f);
        m_scale.from = new Vector3(1.1f, 1.1f, 1.1f);
        m_scale.duration = 0.2f;
    }

    //the tween callback
    void TweenFinish()
    {
        Destroy(m_scale);
        m_scale = null;
    }

    public void SelectOther()
    {
        if (m_selectSprite != null)
        {
            m_selectSprite.SetActiveRecursively(false);
        }
        if (m_unselectSprite != null)
        {
            m_unselectSprite.SetActiveRecursively(true);
        }
        if (m_colorSprite != null)
        {
            // A deselected item always returns to white, whatever m_selectColor is.
            m_colorSprite.color = Color.white;
        }

        StartSmall();
    }

    public void setIndex(int index)
    {
        m_index = index;
    }

    public int getIndex()
    {
        return m_index;
    }

}
