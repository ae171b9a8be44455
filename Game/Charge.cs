using UnityEngine;

public class Charge : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnClick ()
	{
		print ("Charge OnClick");
		// Works only on an Android player, where UnityPlayer exists.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		string str = "appName|0|goodsname|goodsDesc|111111|1111111|2|1|10000|1000|chargePay";
		// The host activity must define a public chargePay(String) method; otherwise the call
		// fails at runtime rather than compile time.
		currentActivity.Call("chargePay", str);
	}
}
