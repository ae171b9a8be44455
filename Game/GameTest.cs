/*
 * Sets an extended resource path and a user identity on shared singletons during Awake.
 */
using UnityEngine;

public class GameTest : MonoBehaviour {

    // Use this for initialization
    void Awake() 
    {
        GlobalConfig.getInstance().setExtendResPath("E:/PlatWarUnity/Assets/Res/Image");
        UserData.getInstance().setJoyUserData(10003372, "YOUR_USER_TOKEN");
	}
}
