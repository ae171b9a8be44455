/*
 * Settings panel component whose toggle handlers each pass their flag straight to the GlobalConfig
 * singleton; Close unregisters the panel from LayerManager and then destroys it.
 */
using UnityEngine;

public class GameSetting : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}

	void setSound(bool enable)
	{
		GlobalConfig.getInstance ().setSound (enable);
	}
	void setBackground(bool enable)
	{
		GlobalConfig.getInstance ().setBackground (enable);
	}
	void setAutoLogin(bool enable)
	{
		GlobalConfig.getInstance ().setAutoLogin (enable);
	}
	void setRecommandFriend(bool enable)
	{
		GlobalConfig.getInstance ().setRecommandFriend (enable);
	}

	void Close() 
	{
		LayerManager.removeLayer (gameObject);
		Object.Destroy(gameObject);
	}

}
