/*
 * Manages a row of tab buttons; the selected one shows mPressSprite and the others mNormalSprite.
 * Start records each button sprite's depth and selects tab 0. Change, called by a clicked button,
 * finds that button's index, updates the sprites and sends OnTabChange with the index to one or
 * two receivers.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tab : MonoBehaviour
{
    public List<GameObject> buttonGameObject;
    /// <summary>
    /// Native depth of each button sprite, recorded in Start.
    /// </summary>
    private List<int> buttonSpriteDepth = new List<int>();
    private int mSelectBtn = 0;

    //需要改变的图片
    public string mNormalSprite;
    public string mPressSprite;
    public GameObject mReceiveGo;
    public GameObject mReCeiveGo2 = null;

    private void InitTabSelectBtn()
    {
        ChangeTabSelectBtn(0);
    }

    /// <summary>
    /// Only the new and the previously selected buttons change. The new one also takes the depth
    /// recorded for the first button. An index past the end only prints an error.
    /// </summary>
    private void ChangeTabSelectBtn(int idx)
    {
        if (idx < buttonGameObject.Count)
        {
            for (int i = 0; i < buttonGameObject.Count; i++)
            {
                UISlicedSprite sprite = buttonGameObject[i].GetComponentInChildren<UISlicedSprite>();
                if (idx == i)
                {
                    sprite.spriteName = mPressSprite;
                    sprite.depth = buttonSpriteDepth[0];
                }
                else if (i == mSelectBtn)
                {
                    sprite.spriteName = mNormalSprite;
                }
            }
        }
        else
        {
            print("###########ERROR:Tab select Btn >= tablist count");
        }
    }

    void Start()
    {
        //here we need remmenber all native depth;
        for (int i = 0; i < buttonGameObject.Count; i++)
        {
            // Must run before InitTabSelectBtn, which reads buttonSpriteDepth[0].
            buttonSpriteDepth.Add(buttonGameObject[i].GetComponentInChildren<UISlicedSprite>().depth);
        }
        InitTabSelectBtn();
    }

    void Update()
    {

    }

    public void Change(GameObject button)
    {

        // A button that isn't in the list falls back to index 0.
        int targetIdx = 0;
        for (int i = 0; i < buttonGameObject.Count; i++)
        {
            if (buttonGameObject[i] == button)
            {
                targetIdx = i;
            }
        }

        // Clicking the current tab sends no message.
        if (mSelectBtn == targetIdx)
        {
            return;
        }
        ChangeTabSelectBtn(targetIdx);

        mSelectBtn = targetIdx;
        mReceiveGo.SendMessage("OnTabChange",mSelectBtn,SendMessageOptions.DontRequireReceiver);
        if( mReCeiveGo2 != null )
        { 
            mReCeiveGo2.SendMessage("OnTabChange", mSelectBtn, SendMessageOptions.DontRequireReceiver);
        }
    }
}
