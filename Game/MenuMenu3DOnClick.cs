/*
 * Turns a released tap on the 3D main menu into a navigation. MainMenuRotate sets m_isCanClick.
 * While it is true, each fixed step raycasts from the 3D camera through the mouse position, and a
 * hit on an object with item info triggers OnClick. The static isHit flag blocks further hits for
 * half a second. OnClick works through the static instance set by the last Start: it loads a scene
 * for the six known keys, and otherwise sends the key as a message to the hit object.
 */
using UnityEngine;

public class MenuMenu3DOnClick : MonoBehaviour {
    
    public Camera m_3DCamera;
    private static MenuMenu3DOnClick instance;
    public bool m_isCanClick;
    private static bool isHit = false;
    
	private void Start () {
        isHit = false;
        instance = this;
    }
	
    // so that tips will displayed before 3d objects can respond
    private void FixedUpdate () {
        if (isHit || !m_isCanClick) {
            return;
        }
        
        if (Application.isPlaying) {
    		Ray ray = m_3DCamera.ScreenPointToRay(Input.mousePosition);
                
    		RaycastHit hit;
    		if (Physics.Raycast(ray,out hit)) {
                
                MainMenuItemInfo itemInfo = hit.collider.gameObject.GetComponent<MainMenuItemInfo>();
                
                if (itemInfo) {
                    isHit = true;
                    // resetIsHit is invoked by name after 0.5 seconds, so renaming that method
                    // would leave isHit stuck at true.
                    Invoke ("resetIsHit", 0.5f);
                    OnClick (itemInfo);
                }
            }
        }
    }
    
    public static void OnClick (MainMenuItemInfo info) {
        
        SoundPlayer.getInstance().playSoundEffectById(1);
        
        if (info.m_itemInfo == "shop") {
            instance.ShowShop();
        }
        
        else if (info.m_itemInfo == "instance") {
            instance.ShowInstance();
        }
        
        else if (info.m_itemInfo == "spritehouse") {
            instance.ShowSpriteHouse();
        }
        
        else if (info.m_itemInfo == "match") {
            instance.ShowMatch();
        }
        
        else if (info.m_itemInfo == "gold") {
            instance.ShowGold();
        }
        
        else if (info.m_itemInfo == "rank") {
            instance.ShowRank();
        }

        else {
            // Unknown keys are treated as method names on the hit object; with
            // DontRequireReceiver, nothing fails if no method matches.
            info.gameObject.SendMessage (info.m_itemInfo, SendMessageOptions.DontRequireReceiver);
        }
        
    }
    
    
    private void resetIsHit () {
       isHit = false;
    }
    
    private void ShowShop() {
        CommonFunc.LoadNewLevel("ShopEntry");
    }
    
    private void ShowMatch () {
        CommonFunc.LoadNewLevel("MatchScene");
    }
    
    private void ShowInstance() {
		CurrectInstanceInfo.getInstance().clearCurrectInstance();
        CommonFunc.LoadNewLevel("InstanceScene");
    }
    
    private void ShowSpriteHouse()
    {
        CommonFunc.LoadNewLevel("SpriteHouseScene");
    }
    
    private void ShowGold () {
        CommonFunc.LoadNewLevel("GoldScene");
    }
    
    private void ShowRank () {
        CommonFunc.LoadNewLevel("RankEntry");
    }
}
