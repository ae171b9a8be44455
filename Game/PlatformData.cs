/*
 * Keeps platform values handed in from outside (device details, payment settings, package version
 * and a dev-build flag) in one lazily created instance for the rest of the game to read. Setters
 * store values as given, apart from the narrowing casts in setTerminalInfo. Getters return zero or
 * null until the matching setter has run.
 */
using System;
using UnityEngine;
using TaltaNex.Resource;
using TaltaNex;

class PlatformData
{
	static private PlatformData m_instance = null;

	TaltaNex.Resource.TerminalInfo m_TerminalInfo;
	
	int m_PayType;
	
	int m_MoneyType;
	
	int m_VersionCode;
	
	String m_VersionName;
	
	String m_PackageName;
	
	bool m_IsDevBuild;
	
	/// <summary>
	/// The TerminalInfo object is created once and reused: setTerminalInfo overwrites its fields
	/// instead of replacing it, and getTerminalInfo hands out that same object.
	/// </summary>
	PlatformData()
	{
		m_TerminalInfo = new TaltaNex.Resource.TerminalInfo();
	}
	
	static public PlatformData getInstance()
	{
		if(m_instance == null)
		{
			m_instance = new PlatformData ();
		}
		return m_instance;
	}
	
	static public void destroy()
	{
		if(m_instance == null)
		{
			return;
		}
		Debug.Log("PlatformData destroy");
		m_instance = null;
	}
	
	public void setTerminalInfo(
		String hsman, String hstype, String osVer,  
		int screenWidth, int screenHeight, int ramSize, 
		String IMSI, String IMEI, String SMScenter, 
		int lac, String ip, int networkType, 
		String channelId, String appId, String reserved1, String reserved2) 
	{
		m_TerminalInfo.hsman = hsman;
		m_TerminalInfo.hstype = hstype;
		m_TerminalInfo.osVer = osVer;
		// These casts truncate in unchecked code: a width of 40000 becomes -25536 as a short, and
		// a networkType of 300 becomes 44 as a byte.
		m_TerminalInfo.screenWidth = (short)screenWidth;
		m_TerminalInfo.screenHeight = (short)screenHeight;
		m_TerminalInfo.ramSize = (short)ramSize;
		m_TerminalInfo.imei = IMEI;
		m_TerminalInfo.imsi = IMSI;
		m_TerminalInfo.smsCenter = SMScenter;
		m_TerminalInfo.Lac = (short)lac;
		m_TerminalInfo.ip = ip;
		m_TerminalInfo.networkType = (byte)networkType;
		m_TerminalInfo.channelId = channelId;
		m_TerminalInfo.appId = appId;
		m_TerminalInfo.reserved1 = reserved1;
		m_TerminalInfo.reserved2 = reserved2;		
	}

	public TaltaNex.Resource.TerminalInfo getTerminalInfo()
	{
	    return m_TerminalInfo;
	}
	
	public void setPayParm(int payType , int moneyType) 
	{
		m_PayType = payType;
		m_MoneyType = moneyType;
	}

	public int getPayType()
	{
	    return m_PayType; 
	}

	public int getMoneyType()
	{
	    return m_MoneyType;
	}
	
	public void setPackageParm(int verCode, String verName, String packageName)
	{
		m_VersionCode = verCode;
		m_VersionName = verName;
		m_PackageName = packageName;
	}
	
	public int getVersionCode()
	{
		return m_VersionCode;
	}
	
	public String getVersionName()
	{
		return m_VersionName;
	}
	
	public String getPackageName()
	{
		return m_PackageName;
	}
	
	public void setDevBuild(bool is_Dev)
	{
		m_IsDevBuild = is_Dev;
		// The flag is also forwarded to JRUserSetConfig, so both places hold the same value after
		// this call.
		JRUserSetConfig.SetDevBuild(is_Dev);
	}
	
	public bool isDevBuild()
	{
		return m_IsDevBuild;
	}
}
