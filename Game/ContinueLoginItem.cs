/*
 * Fills one login reward node and highlights it when its day matches the login count.
 */
using UnityEngine;

public class ContinueLoginItem : MonoBehaviour
{
    public AtlasNum m_dayNo;
    public UILabel m_rewardDesc;
    public UISprite m_reward;
    public Transform m_goGetAwardButton;
    public UISprite bg;

    public void init(string prizeName, int dayNo, int loginDays)
    {
        // Days above 5 are shown as day 5, so they share "LoginReward_Icon_05". For example, dayNo
        // 7 with loginDays 6 becomes 5, and loginDays ≥ 5 then highlights it.
        int realDayNo = Mathf.Min(dayNo, 5);
        m_rewardDesc.text = prizeName;
        m_dayNo.SetValue(realDayNo.ToString());
        m_reward.spriteName = "LoginReward_Icon_0" + realDayNo;
        m_reward.MakePixelPerfect();
        if (realDayNo == loginDays || (realDayNo == 5 && loginDays >= 5)) 
        {
            bg.transform.localScale = new Vector3(124, 154, 1);
            m_dayNo.transform.localPosition = m_dayNo.transform.localPosition + new Vector3(1.5f, 0, 0);
            m_goGetAwardButton.gameObject.SetActiveRecursively(true);
            bg.spriteName = "LoginReward_Image_2";
        }
        else 
        {
            m_goGetAwardButton.gameObject.SetActiveRecursively(false);
            // Non-current nodes lose the collider on the button's parent, so they take no clicks.
            Destroy(m_goGetAwardButton.parent.collider);
            bg.spriteName = "LoginReward_Image_1";
        }
    }
}
