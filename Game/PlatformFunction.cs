/*
 * A lazily created singleton connects the game to a Java class through static JNI calls. Each
 * bridge method branches on the runtime platform. On Android it first calls checkPlatformClass so
 * the Java class handle exists, then forwards to a static Java method and either returns the
 * result or stores it in GlobalConfig, PlatformData or UserData. Elsewhere it returns a fixed
 * fallback, and in the Windows editor Init and the login path store hard-coded placeholder values.
 * Upgrade check, resource copy, login and recharge are each split into a starting call and
 * separate getters that return PlatformConfig codes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlatformFunction
{

    /// <summary>
    /// Filled by getInstance; the private constructor leaves getInstance as the only way to get an
    /// instance.
    /// </summary>
    private static PlatformFunction m_instance = null;
    /// <summary>
    /// Handle to the Java game interface class. It is created on demand by checkPlatformClass and
    /// shared by every Android call in this class.
    /// </summary>
    private AndroidJavaClass m_GameInterface = null;



    private PlatformFunction() { }

	/// <summary>
	/// Disposes the JNI class handle on finalization and clears the field.
	/// </summary>
	~PlatformFunction()
	{
		if(null != m_GameInterface)
		{
			m_GameInterface.Dispose();
			m_GameInterface = null;
		}
	}
    
    /// <summary>
    /// Creates the instance on the first call and returns that same one afterwards; there is no
    /// locking.
    /// </summary>
    public static PlatformFunction getInstance() {
        if(m_instance == null) {
            m_instance = new PlatformFunction();
        }
        return m_instance;
    }
	
    //group of platform interface
    public void Init() 
	{
        // Reads the resource path, pay and package parameters and the dev-build flag from the game
        // interface first. It then reads device and channel values from the SDK class, storing
        // each group through its own setter.
        if(Application.platform == RuntimePlatform.Android) 
		{
            checkPlatformClass();
            string externResourcePath = m_GameInterface.CallStatic<string>("getResourcePath");
            GlobalConfig.getInstance().setExtendResPath(externResourcePath);
            int payType = m_GameInterface.CallStatic<int>("getPayType");
            int moneyType = m_GameInterface.CallStatic<int>("getMoneyType");
            PlatformData.getInstance().setPayParm(payType,moneyType);
            int versionCode = m_GameInterface.CallStatic<int>("getPackageVersionCode");
            string versionName = m_GameInterface.CallStatic<string>("getPackageVersionName");
            string packName = m_GameInterface.CallStatic<string>("getPackageName");
            PlatformData.getInstance().setPackageParm(versionCode,versionName,packName);
            bool isDevBuild = m_GameInterface.CallStatic<bool>("isDevBuild");
            PlatformData.getInstance().setDevBuild(isDevBuild); 

            // The SDK class gets its own short-lived handle, disposed after reading, unlike
            // m_GameInterface, which is kept.
            AndroidJavaClass sdkInterface = new AndroidJavaClass(PlatformConfig.SDK_INTERFACE_NAME);
            if(sdkInterface != null) {
                string hsman = sdkInterface.CallStatic<string>("getHsman");
                string hstype = sdkInterface.CallStatic<string>("getHstype");
                string osVer = sdkInterface.CallStatic<string>("getOsVer");
                int screenWidth = sdkInterface.CallStatic<int>("getScreenWidth");
                int screenHeight = sdkInterface.CallStatic<int>("getScreenHeight");
                int ramSize = sdkInterface.CallStatic<int>("getRamSize");
                string IMSI = sdkInterface.CallStatic<string>("getIMSI");
                string IMEI = sdkInterface.CallStatic<string>("getIMEI");
                string SMScenter = sdkInterface.CallStatic<string>("getSMScenter");
                int lac = sdkInterface.CallStatic<int>("getLac");
                string ip = sdkInterface.CallStatic<string>("getIp");
                int networkType = sdkInterface.CallStatic<int>("getNetworkType");
                string channelId = sdkInterface.CallStatic<string>("getChannelId");
                string appId = sdkInterface.CallStatic<string>("getAppId");
                string serviceProvider = sdkInterface.CallStatic<string>("getServiceProvider");
                
                // The version code read earlier from the game interface is passed again here as a
                // string among the terminal values.
                PlatformData.getInstance().setTerminalInfo(hsman,hstype,osVer,screenWidth,screenHeight,ramSize,IMSI,IMEI,SMScenter,lac,ip,networkType,
                                                        channelId,appId,versionCode.ToString(),serviceProvider);
            }
            sdkInterface.Dispose();
            
        }else if(Application.platform == RuntimePlatform.WindowsEditor) 
		{
            // The Windows editor gets fixed placeholder values so code reading these stores has
            // data without a device. Other non-Android platforms get nothing set.
            PlatformData.getInstance().setDevBuild(true);
            GlobalConfig.getInstance().setExtendResPath("d:/PlantWarRes/");
            PlatformData.getInstance().setPayParm(1,100);
            PlatformData.getInstance().setPackageParm(5,"1.0.0.5","com.obdevia.plantwar.uc");
            PlatformData.getInstance().setTerminalInfo("hsman","hstype","osVer",
                                                        800,480,1024,"IMSI","IMEI","SMScenter",0,"ip",0,
                                                        "Obdevia","YOUR_APP_ID","5","4");
        }
    }

    /// <summary>
    /// Returns nothing; the outcome is read separately through getPackageUpgradeStatus.
    /// </summary>
    public void checkPackageUpgrade() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic(\"checkPackageUpgrade\")");
            m_GameInterface.CallStatic("checkPackageUpgrade");
        }
    }


    public int getPackageUpgradeStatus() 
	{
        // Off Android the default UPGRADE_NOUPGRADE is returned, so non-Android callers see no
        // upgrade.
        int upgradeStatus = PlatformConfig.UPGRADE_NOUPGRADE;
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<int>(\"getPackageUpgradeStatus\")");
            upgradeStatus = m_GameInterface.CallStatic<int>("getPackageUpgradeStatus");
        }
        return upgradeStatus;
    }

    public bool getIfNeedCopyRes() 
	{
        // Defaults to false, so off Android no resource copy is requested.
        bool ret = false;
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<bool>(\"getIfNeedCopyRes\")");
            ret = m_GameInterface.CallStatic<bool>("getIfNeedCopyRes");
        }
        return ret;
    }

    /// <summary>
    /// Starts the copy without a result; progress is read with getResCopyPercent and the outcome
    /// with getResStatus.
    /// </summary>
    public void copyResource() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<bool>(\"copyResource\")");
            m_GameInterface.CallStatic("copyResource");
        }
    }

    public void checkResource() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<bool>(\"checkResource\")");
            m_GameInterface.CallStatic("checkResource");
        }
    }

    public int getResStatus() 
	{
        // Defaults to RES_SUCCESS off Android, in line with getIfNeedCopyRes returning false
        // there.
        int resStatus = PlatformConfig.RES_SUCCESS;
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<bool>(\"getResStatus\")");
            resStatus = m_GameInterface.CallStatic<int>("getResStatus");
        }
        return resStatus;
    }

    public float getResCopyPercent() 
	{
        // Stays 0 off Android; on Android the value comes straight from the Java side.
        float resPercent = 0.0f;
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<bool>(\"getResCopyPercent\")");
            resPercent = m_GameInterface.CallStatic<float>("getResCopyPercent");
        }
        return resPercent;
    }
    
    /// <summary>
    /// The APK path is passed unchanged to Java; off Android -1 is returned, showing that no lookup
    /// ran.
    /// </summary>
    public int getApkVersion(string apkPath) 
	{
        if(Application.platform == RuntimePlatform.Android) 
		{
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic(\"getApkVersion\")");
            return m_GameInterface.CallStatic<int>("getApkVersion",apkPath);
        }
        return -1;
    }

    public void InstallApk() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<>(\"InstallApk\")");
            m_GameInterface.CallStatic("InstallApk");
        }
    }
	
    public bool isExistSDCard() 
	{
        // Defaults to true, so non-Android builds behave as if external storage is present.
        bool ret=true;
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("int m_MainActivityClass.CallStatic<>(\"isExistSDCard\")");
            ret = m_GameInterface.CallStatic<bool>("isExistSDCard");
        } 
        Debug.Log("isExistSDCard="+ret);
        return ret;
    }

    /// <summary>
    /// Only opens the login flow; the result is read later through getLoginStatus.
    /// </summary>
    public void platformLogin() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            m_GameInterface.CallStatic("openLogin");
        }
    }

    /// <summary>
    /// Starts from LOGIN_SUCCESS. On Android the Java result replaces it, and only a success copies
    /// the user id, token, key and platform type into UserData. The Windows editor stores
    /// placeholder credentials on every call. Each successful poll reads and stores the credentials
    /// again.
    /// </summary>
    public int getLoginStatus() 
	{
        int retStatus = PlatformConfig.LOGIN_SUCCESS;
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            retStatus = m_GameInterface.CallStatic<int>("getLoginResult");
            if(retStatus == PlatformConfig.LOGIN_SUCCESS) {//登录成功
                setLoginInfo();
            }
        } else if(Application.platform == RuntimePlatform.WindowsEditor) {
            setLoginInfo();
        }
        return retStatus;
    }

    /// <summary>
    /// Called only from getLoginStatus, after a success on Android or always in the Windows editor.
    /// </summary>
    private void setLoginInfo() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            string userID = m_GameInterface.CallStatic<string>("getUserId");//设置userID
            string token = m_GameInterface.CallStatic<string>("getUserToken");
            string sdKey = m_GameInterface.CallStatic<string>("getUserSecurityKey");
            int platformType = m_GameInterface.CallStatic<int>("getPlatformType");
            Debug.Log("userId="+userID);
            UserData.getInstance().setThirdPartUserData(userID,token,sdKey,platformType);
        } else if(Application.platform == RuntimePlatform.WindowsEditor) {
            UserData.getInstance().setThirdPartUserData("10004345","YOUR_USER_TOKEN",string.Empty,1);
        }
    }

    public void platformLogout() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic(\"platformLogout\")");
            m_GameInterface.CallStatic("openLogout");
        }
    }

    public void platformAccountManager() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic(\"openAccountManager\")");
            m_GameInterface.CallStatic("openAccountManager");
        }
    }

	//开始正式充值
	public void platformRecharge(string serverId,string userInfoId,string orderId,float amount,Dictionary<string,string> customParms) 
	{
        if(Application.platform == RuntimePlatform.Android) 
		{
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic(\"openRecharge\")");
            // An empty string is sent when no custom parameters are given; otherwise the
            // dictionary is serialized to a JSON object string with LitJson.
            string customParmsStr = String.Empty;
            if(null != customParms) {
               customParmsStr = LitJson.JsonMapper.ToJson(customParms);
            }
            // AndroidJavaClass resolves the static method by its name and argument types, so this
            // order and these types (amount as float) must match the Java method.
            m_GameInterface.CallStatic("openRecharge",serverId,userInfoId,orderId,amount,customParmsStr);
        }
	}

    public int getRechargeStatus() 
	{
        // Defaults to success off Android; on Android the Java status code is returned unchanged.
        int rechargeStatus = PlatformConfig.RECHANGE_SUCCESS;
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic<int>(\"getRechargeStatus\")");
            rechargeStatus = m_GameInterface.CallStatic<int>("getRechargeStatus");
        }
        return rechargeStatus;
    }

    public void platformChatRoom(int playerInfoId,string appToken,int channelGroupId,string signature,string playInfoStr,string chatHost, int chatPort) 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            Debug.Log("m_MainActivityClass.CallStatic(\"openChatRoom\")");
            // As with recharge, the seven arguments must match the Java method's parameter order
            // and types.
            m_GameInterface.CallStatic("openChatRoom",playerInfoId,appToken,channelGroupId,signature,playInfoStr,chatHost,chatPort);
        }
    }

    /// <summary>
    /// Renders text to a bitmap on the Java side. initTextBitmap receives every style option, and
    /// only when it returns true are the pixel array, width and height fetched through three
    /// argument-less calls. Those calls must therefore follow initTextBitmap. Returns null when
    /// rendering reports failure or off Android.
    /// </summary>
    public FontTexture getFontImage(string content,int fontSize,int alignment,int maxWidth,int maxHeight,int fontColor,bool bold,bool italic,bool stroke,int strokeWidth,int strokeColor,bool shadow,int shadowXWidth,int shadowYWidth,int shadowColor) 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            FontTexture fontTexture = null;
            bool retBool = m_GameInterface.CallStatic<bool>("initTextBitmap",
                                content,fontSize,alignment,maxWidth,maxHeight,fontColor,bold,italic,
                                stroke,strokeWidth,strokeColor,shadow,shadowXWidth,shadowYWidth,shadowColor);
            Debug.Log("m_MainActivityClass.CallStatic<bool>(\"initTextBitmap\") return "+retBool);
            if(retBool) {
                fontTexture = new FontTexture();
                Debug.Log("m_MainActivityClass.CallStatic<int[]>(\"getFontImageByteArray\") return "+retBool);
                fontTexture.pixelsArray = m_GameInterface.CallStatic<int[]>("getFontImageByteArray");
                fontTexture.width = m_GameInterface.CallStatic<int>("getFontImageWidth");
                fontTexture.height = m_GameInterface.CallStatic<int>("getFontImageHeight");
                Debug.Log(fontTexture.width);
                Debug.Log(fontTexture.height);
                Debug.Log(fontTexture.pixelsArray.Length);
            }
            return fontTexture;
        }
        return null;
    }
    
    public string getPackageName() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            return m_GameInterface.CallStatic<string>("getPackageName");
        }
        // Returns an empty string off Android instead of null.
        return string.Empty;
    }
	
    /// <summary>
    /// Creates the game interface handle once, on first use on Android. Every Android branch calls
    /// this before touching m_GameInterface, which otherwise stays null.
    /// </summary>
    private void checkPlatformClass()
	{
        if(Application.platform == RuntimePlatform.Android && m_GameInterface == null) 
		{
            m_GameInterface = new AndroidJavaClass(PlatformConfig.GAME_INTERFACE_NAME);
        }
    }

    /// <summary>
    /// Returns the raw bytes the Java method gives, or null off Android.
    /// </summary>
    public byte[] GetMarketLogo() 
	{
        if(Application.platform == RuntimePlatform.Android) {
            checkPlatformClass();
            return m_GameInterface.CallStatic<byte[]>("GetMarketLogoByte");
        }
        return null;
    }
}
