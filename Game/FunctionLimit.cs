/*
 * Locks a menu entry until the player's guide progress reaches the function's required guide id,
 * showing a toast instead of the normal action. Start looks up the function_limit record for
 * functionId and compares its limit_guide_id with GuideManager's newest guide id. When the
 * requirement is not yet met, it rewrites the click handling that matches clickType. When the
 * record is missing or met, the object is left untouched. The rewritten click leads to
 * functionLimitTip, which shows the record's unavailable_tip.
 */
using UnityEngine;

public class FunctionLimit : MonoBehaviour 
{
    public enum CLICK_TYPE
    {
        UIButton,               //组件为UIButton
        MainMenu3D,             //3D界面点击
        MenuGroupItem,          //MenuGroup点击
    }

    public CLICK_TYPE clickType;
    public int functionId;

    function_limit limitInfo;

    void Start()
    {
        limitInfo = PersistenceGameData.getInstance().getLimitInfoByFunctionId(functionId);
        // Example: limit_guide_id 5 with newest id 3 applies the lock, while newest id 5 or more
        // changes nothing. The check runs once in Start, so later guide progress doesn't lift the
        // lock on this instance.
        if (limitInfo != null && limitInfo.limit_guide_id > GuideManager.getInstance().GetGuideNewestId())
        {
            switch (clickType)
            {
                case CLICK_TYPE.UIButton:
                    limitUIButton();
                    break;
                case CLICK_TYPE.MainMenu3D:
                    limitMainMenu3D();
                    break;
                case CLICK_TYPE.MenuGroupItem:
                    limitMenuGroupItem();
                    break;
                default:
                    return;
            }
        }
    }

    void limitUIButton()
    {
        UIButtonMessage button = GetComponent<UIButtonMessage>();
        if (button != null)
        {
            button.target = gameObject;
            button.functionName = "functionLimitTip";
        }
    }

    void limitMainMenu3D()
    {
        MainMenuItemInfo button = GetComponent<MainMenuItemInfo>();
        if (button != null)
        {
            button.m_itemInfo = "functionLimitTip";
        }
    }

    void limitMenuGroupItem()
    {
        MenuGroupItem button = GetComponent<MenuGroupItem>();
        if (button != null)
        {
            // The UIButtonMessage below is added even when no MenuGroupItem component is found.
            button.mNoPress = true;
        }
        UIButtonMessage buttonmessage = gameObject.AddComponent<UIButtonMessage>();
        buttonmessage.target = gameObject;
        buttonmessage.functionName = "functionLimitTip";
    }

    void functionLimitTip()
    {
        if (limitInfo != null)
        {
            Toast.showToast(limitInfo.unavailable_tip, ToastConfig.ToastShowLength.minddleLen);
        }
    }
}
