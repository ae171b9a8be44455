using UnityEngine;

/// <summary>
/// Must sit on a root object; DontDestroyOnLoad keeps the whole hierarchy, including SoundPlayer,
/// across scene loads.
/// </summary>
public class DontDestoryMe : MonoBehaviour {

    // Use this for initialization
    //为了让SoundPlayer上面的物件也不Destroy，此物件必须挂在最上面，不owner于任何一个panel
    void Awake() {
        DontDestroyOnLoad(this.gameObject);
        //游戏帧数设置
        Application.targetFrameRate = 30;
	}
}
