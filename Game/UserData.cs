/*
 * Keeps login and session values for the current player in one lazily created instance with plain
 * setters and getters. These values are third-party account data, the Joy id and token, PlayerInfo
 * and the chosen zone id. The Talk app id and the can-init flag are static fields, so unlike the
 * rest they survive destroy() and are shared by every instance.
 */
using UnityEngine;

public class UserData : AutoUpdateBase
{
	public UserData()
	{
		
	}
	static private UserData m_instance = null;
	
	static public UserData getInstance()
	{
		if(m_instance == null)
		{
			m_instance = new UserData ();
		}
		return m_instance;
	}
	
	static public void destroy()
	{
		if(m_instance == null)
		{
			return;
		}
		Debug.Log("UserData destroy");
		m_instance = null;
	}
	
	public void setPlayerInfo(PlayerInfo info)
	{
		// Does the same as setPlayerInfoData; both overwrite the one PlayerInfo field.
		m_PlayerInfo = info;
	}

	//用户信息
	private string m_ThirdPartUserId;

	private string m_ThirdPartUserToken;

	private string m_ThirdPartUserSecurityKey;
	
	private int m_ThirdPartType;

	private static string m_talkAppid;
	
	
	private static bool m_canInitTalkSDK;

	public void setTalkAppId(string appid)
	{	
		m_talkAppid = appid;
	}
	
	public string getTalkAppId()
	{	
		return m_talkAppid;
	}

	public void setCanInitTalkSDK(bool bCanInitTalkSDK)
	{	
		m_canInitTalkSDK = bCanInitTalkSDK;
	}
	
	public bool getCanInitTalkSDK()
	{	
		return m_canInitTalkSDK;
	}

	public PlayerInfo  getPlayerInfo()
	{
		return m_PlayerInfo;
	}
	
	public void setThirdPartUserData(string userId, string userToken, string userSecurityKey, int thirdPartType)
	{
		m_ThirdPartUserId = userId;
		m_ThirdPartUserToken = userToken;
		m_ThirdPartType = thirdPartType;
		m_ThirdPartUserSecurityKey = userSecurityKey;
	}

	public string getThirdPartUserId()
	{
		return m_ThirdPartUserId;
	}

	public string getThirdPartUserToken()
	{
		return m_ThirdPartUserToken;
	}

	public string getThirdPartUserSecurityKey()
	{
		return m_ThirdPartUserSecurityKey;
	}
	
	public int getThirdPartType()
	{
		return m_ThirdPartType;
	}

	//Joy account
	private int m_JoyId;
	
	private string m_JoyToken;
	
	public void setJoyUserData(int joyId, string joyToken)
	{
		m_JoyId = joyId;
		m_JoyToken = joyToken;
	}
	
	public int getJoyId()
	{
		return m_JoyId;
	}
	
	public string getJoyToken()
	{
		return m_JoyToken;
	}
	
	//Player Data
	private PlayerInfo m_PlayerInfo;
	public void setPlayerInfoData(PlayerInfo info)
	{
		m_PlayerInfo = info;
	}
	public int getPlayerInfoId()
	{
		return m_PlayerInfo.playerInfoId;
	}
	/// <summary>
	/// Returns the token stored by setJoyUserData, not a value taken from PlayerInfo.
	/// </summary>
	public string getPlayerInfoToken()
	{
		return m_JoyToken;
	}
	
	


	/// <summary>
	/// Holds 0 until setCurrectZoneId runs, and resets to 0 when destroy() lets a fresh instance be
	/// built.
	/// </summary>
	private int m_ZoneId;
	public void setCurrectZoneId(int zoneId)
	{
		m_ZoneId = zoneId;
	}
	public int getCurrectZoneId()
	{
		return m_ZoneId;
	}
}
