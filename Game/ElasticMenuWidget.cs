/*
 * Toggles a slide-out menu. Each button click tweens the menu to x 0 or x 520 over half a second,
 * swaps the sprite animation prefix, and flips the folded flag.
 */
using UnityEngine;

public class ElasticMenuWidget : MonoBehaviour 
{

    public GameObject UI_Menu;
    public UISprite Menu_Animation;

    private bool m_IsElasticed = false;

    private void OnElasticBtnClicked (GameObject obj) 
    {
        if (m_IsElasticed) {
			TweenPosition.Begin(UI_Menu, 0.5f, new Vector3 (0, 0, 0));
            Menu_Animation.gameObject.GetComponent <UISpriteAnimation> ().namePrefix = "Mainmenu_Ani_2_";
        }
        else {          
            TweenPosition.Begin(UI_Menu, 0.5f, new Vector3 (520, 0, 0));
            Menu_Animation.gameObject.GetComponent <UISpriteAnimation> ().namePrefix = "Mainmenu_Ani_1_";
        }
        m_IsElasticed = !m_IsElasticed;
    }
    //缩放动画
    public void Expand () {
        // Tweens back to x 0 only when the last click moved the menu to x 520; otherwise it does
        // nothing.
        if (m_IsElasticed) {
            OnElasticBtnClicked (null);
        }
    }
}
