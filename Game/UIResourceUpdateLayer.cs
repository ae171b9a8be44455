/*
 * Runs the startup update screen as a chain of stages polled in Update: copy or check the packaged
 * resources, copy the SDK resources, check for an APK upgrade, then run the resource update
 * through JRResourceUpdate events. Boolean flags mark the active stage, and because Update tests
 * them in else-if order, only one stage is polled per frame. Both the polling and the update
 * events drive the progress bar, the message label and the retry and exit buttons. Close fires
 * doResSuc and destroys the layer, ending the flow when the update finishes or there is nothing to
 * update.
 */
using UnityEngine;
using System;
using TaltaNex.Resource;

public class UIResourceUpdateLayer : MonoBehaviour
{
    public delegate void DoResSuc();

    /// <summary>
    /// Raised from Close, and ResourceUpdateManager.SetResEndDelegate adds handlers to it.
    /// </summary>
    public event DoResSuc doResSuc;
   
    public UILabel UI_Message;
    public UILabel UI_ResProgressLabel;
    public UISlider UI_ResProgress;
    
    /// <summary>
    /// Stage flags: each one is set when its stage starts and cleared when Update sees that stage
    /// end.
    /// </summary>
    private bool m_waitingCopyRes = false;
    private bool m_waitingCheckRes = false;
    private bool m_copyingSdkResource = false;

    public UIButton m_retry = null;
    public UIButton m_exit = null;

    public bool m_lackAll = false;

    /// <summary>
    /// Marks that checkRes stopped because there was no SD card, so UpdateRetry runs checkRes again
    /// instead of retrying a download.
    /// </summary>
    public bool isSdNotExist = false;

    private bool m_waitingapk = false;
    private bool isApkUpdating = false;

    void Start()
    {
        // The layer is registered as a special layer on start and removed on destroy, so the two
        // calls stay paired.
        LayerManager.getInstance().addSpecialLayer(gameObject);
    }

    void OnDestroy()
    {
        LayerManager.removeSpecialLayer(gameObject);
    }

    //设置系统级别的配置，所有的资源加载前必须设置
    private void SetConfigAndCopySDKResource()
    {
        // Set first so that Update starts polling JRResourceCopy in the following frames.
        m_copyingSdkResource = true;
        JRUserSetConfig.SetExtendResPath( GlobalConfig.getInstance().getExtendResPath() );
        JRUserSetConfig.SetPackageName( PlatformData.getInstance().getPackageName() );
        JRUserSetConfig.SetTerminalInfo( PlatformData.getInstance().getTerminalInfo() );
        JRResourceCopy.CopySDKResource();
    }
    
    private void startApkUpdate()
    {
        try
        {
            // Starts the package upgrade check, and the progress bar stays hidden while Update
            // polls getPackageUpgradeStatus.
            PlatformFunction.getInstance().checkPackageUpgrade();
            m_waitingapk = true;
            UI_ResProgress.gameObject.SetActiveRecursively(false);
            UI_ResProgressLabel.text = string.Empty;
        }
        catch (Exception exp)
        {
            Debug.Log(exp.Message);
        }
    }
    
    //继续进行安装包升级操作
    private void ContinueUpdateApk()
    {
        JRApkUpdate.getInstance().ContinueApkUpdate();
    }
    //退出更新
    private void ExitUpdateApk()
    {
        // Skipping the optional APK update goes straight on to the resource update.
        UpdateRes();
    }
    /// <summary>
    /// Shows the optional upgrade prompt with Skip as the first button and Update as the second,
    /// and escape counts as skipping. The buttons reach these handlers through the method names in
    /// ClickFuncName, so the names must match.
    /// </summary>
    private void NotForceUpdateTip(string tip)
    {
        DialogBtnDefine btnDef0 = new DialogBtnDefine();
        btnDef0.BtnText = StringInfo.getString(StringInfo.STR_UPDATE);
        btnDef0.ClickBtnListener = gameObject;
        btnDef0.ClickFuncName = "ContinueUpdateApk";
        btnDef0.closeDialog = true;
            
        DialogBtnDefine btnDef1 = new DialogBtnDefine();
        btnDef1.BtnText = StringInfo.getString(StringInfo.STR_SKIP);
        btnDef1.ClickBtnListener = gameObject;
        btnDef1.ClickFuncName = "ExitUpdateApk";
        btnDef1.closeDialog = true;
            
        DialogBtnDefine escDialogDef = new DialogBtnDefine();
        escDialogDef.ClickBtnListener = gameObject;
        escDialogDef.ClickFuncName = "ExitUpdateApk";
        escDialogDef.closeDialog = true;

        DialogManager.showTwoBtnTextDialog(tip, btnDef1, btnDef0,escDialogDef);
    }

    /// <summary>
    /// Subscribes the progress handlers to JRResourceUpdate and lets a missing-resource report open
    /// the manager's prompt. If CheckInitRes does not return true, the layer closes at once and
    /// fires doResSuc. Handlers are added on every call, and on success ResUpdateEnd removes one
    /// copy of the first three.
    /// </summary>
    public void UpdateRes()
    {
        isApkUpdating = false;
        m_lackAll = false;
        
        JRResourceUpdate.getInstance().m_stageChange += new JRResourceUpdate.StageChange(ResStageChange);
        JRResourceUpdate.getInstance().m_updateEnd += new JRResourceUpdate.UpdateEnd(ResUpdateEnd);
        JRResourceUpdate.getInstance().m_updateOnProgress += new JRResourceUpdate.UpdateOnProgress(ResUpdateOnPress);
            
        JRResourceUpdate.getInstance().m_lackResourceTip += new JRResourceUpdate.LackResourceTip(ResourceUpdateManager.getInstance().UpdateLackResource);
            
        if (JRResourceUpdate.getInstance().CheckInitRes() != true)
            Close();
    }
    
    /// <summary>
    /// Downloads every missing resource with the retry and exit buttons hidden. Unlike UpdateRes,
    /// it does not hook up the missing-resource prompt.
    /// </summary>
    public void UpdateLackAll()
    {
        m_lackAll = true;
        m_retry.gameObject.SetActiveRecursively(false);
        m_exit.gameObject.SetActiveRecursively(false);
            
        JRResourceUpdate.getInstance().m_stageChange += new JRResourceUpdate.StageChange(ResStageChange);
        JRResourceUpdate.getInstance().m_updateEnd += new JRResourceUpdate.UpdateEnd(ResUpdateEnd);
        JRResourceUpdate.getInstance().m_updateOnProgress += new JRResourceUpdate.UpdateOnProgress(ResUpdateOnPress);
            
        JRResourceUpdate.getInstance().UpdateAllResource();
    }

    private bool IsTCardExist()
    {
        return PlatformFunction.getInstance().isExistSDCard();
    }
    
    /// <summary>
    /// Start of the chain. Without an SD card, it shows a message with retry and exit and stops
    /// there. Otherwise the platform says whether the packaged resources must be copied or only
    /// checked, and the chosen stage starts and is then polled in Update.
    /// </summary>
    public void checkRes()
    {
        if (IsTCardExist() == false)
        {
            isSdNotExist = true;
            UI_Message.text = StringInfo.getString(StringInfo.STR_NO_TCARD);
            UI_ResProgress.gameObject.SetActiveRecursively(false);
            m_retry.gameObject.SetActiveRecursively(true);
            m_exit.gameObject.SetActiveRecursively(true);
        }
        else
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_CHECK_SDK_RESOURCE);
            m_retry.gameObject.SetActiveRecursively(false);
            m_exit.gameObject.SetActiveRecursively(false);
            
            if ( PlatformFunction.getInstance().getIfNeedCopyRes() )
            {
                startCopyRes();
            }
            else
            {
                startChkRes();
            }
        }
    }
    
    private void startCopyRes()
    {
        PlatformFunction.getInstance().copyResource();
        m_waitingCopyRes = true;
        // Progress starts at zero, and Update fills it from getResCopyPercent while the status is
        // 0.
        UI_ResProgress.sliderValue = 0;
        UI_Message.text = StringInfo.getString(StringInfo.STR_COPY_SDK_RESOURCE);
    }

    private void startChkRes()
    {
        PlatformFunction.getInstance().checkResource();
        m_waitingCheckRes = true;
        UI_Message.text = StringInfo.getString(StringInfo.STR_COMPLET_SDK_RESOURCE);
    }
    
    private void MakeExitButtonMiddle()
    {
        // Centres the exit button on the x axis and keeps its y and z, for when exit is the only
        // button shown.
        m_exit.transform.localPosition = new Vector3(0, m_exit.transform.localPosition.y, m_exit.transform.localPosition.z);
    }

    void Update()
    {
        if ( m_waitingCopyRes )
        {
            // Status 0 keeps polling and shows progress, 2 stops with a failure message and a
            // centred exit button, and 1 moves on to the SDK copy.
            int ret =  PlatformFunction.getInstance().getResStatus();
            
            if ( ret == 0 )
            {
                // The percent is divided by 100 for the slider, so 45 gives 0.45 and the label
                // shows 45%.
                UI_ResProgress.sliderValue = ((float)PlatformFunction.getInstance().getResCopyPercent()) / 100;
                UI_ResProgressLabel.text = PlatformFunction.getInstance().getResCopyPercent() + "%";
            }
            else if ( ret == 2 )
            {
                m_waitingCopyRes = false;
                UI_Message.text = StringInfo.getString(StringInfo.STR_COPY_SDK_RESOURCE_FAILED);
                UI_ResProgressLabel.text = string.Empty;
                m_exit.gameObject.SetActiveRecursively(true);
                MakeExitButtonMiddle();
            }
            else if ( ret == 1 )
            {
                m_waitingCopyRes = false;
                SetConfigAndCopySDKResource();
            }
        }
        else if (m_waitingCheckRes)
        {
            int ret = PlatformFunction.getInstance().getResStatus();
            if ( ret == 0 )
            {
                UI_ResProgressLabel.text = PlatformFunction.getInstance().getResCopyPercent() + "%";
                UI_ResProgress.sliderValue = ((float)PlatformFunction.getInstance().getResCopyPercent()) / 100;
            }
            else if ( ret == 2 )
            {
                m_waitingCheckRes = false;
                UI_Message.text = StringInfo.getString(StringInfo.STR_COMPLET_SDK_RESOURCE_FAILED);
                m_exit.gameObject.SetActiveRecursively(true);
                MakeExitButtonMiddle();
            }
            else if ( ret == 1 )
            {
                m_waitingCheckRes = false;
                // The check stage fills the bar to the end before the SDK copy starts.
                UI_ResProgress.sliderValue = 1f;
                SetConfigAndCopySDKResource();
            }
        }
        else if (m_copyingSdkResource)
        {
            // JRResourceCopy is polled each frame until the SDK copy ends, and then the APK check
            // begins.
            if (JRResourceCopy.IsCopySDKResourceEnd()==true)
            {
                m_copyingSdkResource = false;
                startApkUpdate();
            }
        }
        else if ( m_waitingapk )
        {
            // Upgrade status 1 goes on to the resource update with the bar shown again, 2 quits
            // the application, and any other value keeps polling.
            int ret = PlatformFunction.getInstance().getPackageUpgradeStatus();
            if ( ret == 1 )
            {
                m_waitingapk = false;
                UI_ResProgress.gameObject.SetActiveRecursively(true);
                UpdateRes();
            }
            else if ( ret == 2)
            {
                m_waitingapk = false;
                Application.Quit();
            }
        }
    }

    public void Close()
    {
        // doResSuc fires before the object is destroyed, whether the update succeeded, had nothing
        // to do, or the manager destroyed the layer.
        if (doResSuc != null)   doResSuc();
        Destroy(gameObject);
    }



    private void ResStageChange(JRResourceUpdate.ResourceUpdateState state)
    {
        // BeginUpdate shows the bar and resets it, Updating resets only the label, and EndUpdate
        // changes nothing.
        if (state == JRResourceUpdate.ResourceUpdateState.BeginUpdate)//开始更新
        {
            UI_ResProgress.gameObject.SetActiveRecursively(true);
            UI_ResProgress.sliderValue = 0.0f;
            UI_ResProgressLabel.text = "0%";
            UI_Message.text = StringInfo.getString(StringInfo.STR_RESOURCE_BEGIN_UPDATE);
        }
        else if (state == JRResourceUpdate.ResourceUpdateState.Updating)//更新中
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_RESOURCE_UPDATING);
            UI_ResProgressLabel.text = "0%";
        }
        else if (state == JRResourceUpdate.ResourceUpdateState.EndUpdate)    //开始安装
        {
        }
    }
    
    /// <summary>
    /// Same layout for the APK stages; ApkUpdateEnd removes this handler and the other APK ones
    /// once the package download succeeds.
    /// </summary>
    private void ApkUpdateStageChange(JRApkUpdate.APKUpdateState state)
    {
        if (state == JRApkUpdate.APKUpdateState.BeginUpdate)      //开始更新
        {
            UI_ResProgress.gameObject.SetActiveRecursively(true);
            UI_ResProgress.sliderValue = 0.0f;
            UI_Message.text = StringInfo.getString(StringInfo.STR_APK_BEGIN_UPDATE);
            UI_ResProgressLabel.text = "0%";
        }
        else if (state == JRApkUpdate.APKUpdateState.Updating)      //更新中
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_APK_UPDATING);
        }
        else if (state == JRApkUpdate.APKUpdateState.EndUpdate)    //开始安装
        {
        }
    }
    
    /*======clickButton========*/
    private void ApplicationExit(GameObject item)
    {
        Debug.Log("ApplicationExit");
        Application.Quit();
    }
    
    /// <summary>
    /// Handler for the retry button. After a missing SD card, it shows the bar again and reruns
    /// checkRes. Otherwise it hides both buttons and retries either the resource download or the
    /// APK download, chosen by isApkUpdating.
    /// </summary>
    private void UpdateRetry(GameObject item)
    {
        if (isSdNotExist == true)
        {
            UI_ResProgress.gameObject.SetActiveRecursively(true);
            isSdNotExist = false;
            checkRes();
        }
        else
        {
            m_retry.gameObject.SetActiveRecursively(false);
            m_exit.gameObject.SetActiveRecursively(false);
            if (isApkUpdating == false)
            {
                UI_Message.text = StringInfo.getString(StringInfo.STR_RESOURCE_UPDATING);
                JRResourceUpdate.getInstance().UpdateRetry();
            }
            else
            {
                UI_Message.text = StringInfo.getString(StringInfo.STR_APK_UPDATING);
                JRApkUpdate.getInstance().StartApkUpdate();
            }
        }
    }
    
    /// <summary>
    /// Success and UPDATE_KEEP_UPDATEVERSION both unsubscribe the three progress handlers and close
    /// the layer. Config, download and size errors show the network error text with retry and exit,
    /// and an invalid token passes control to the network manager's re-login button. Any other code
    /// changes nothing.
    /// </summary>
    private void ResUpdateEnd(int resCode, string message)
    {
        if (resCode == (int)ResUpdateErrorCode.UPDATE_CONFIGFILE_FAILED)  //无法读取 serverVersion
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_NET_ERR);
            m_retry.gameObject.SetActiveRecursively(true);
            m_exit.gameObject.SetActiveRecursively(true);
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_DOWNLOAD_RESOURCE_FAILED)    //下载资源失败
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_NET_ERR); //网络异常;
            m_retry.gameObject.SetActiveRecursively(true);
            m_exit.gameObject.SetActiveRecursively(true);
            Debug.LogError(message);
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_DOWNLOAD_RESOURCE_SUCCESS)
        {
            // Removing with a new delegate instance works because delegates with the same target
            // and method compare equal.
            JRResourceUpdate.getInstance().m_stageChange -= new JRResourceUpdate.StageChange(ResStageChange);
            JRResourceUpdate.getInstance().m_updateEnd -= new JRResourceUpdate.UpdateEnd(ResUpdateEnd);
            JRResourceUpdate.getInstance().m_updateOnProgress -= new JRResourceUpdate.UpdateOnProgress(ResUpdateOnPress);

            Close();
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_KEEP_UPDATEVERSION)
        {
            JRResourceUpdate.getInstance().m_stageChange -= new JRResourceUpdate.StageChange(ResStageChange);
            JRResourceUpdate.getInstance().m_updateEnd -= new JRResourceUpdate.UpdateEnd(ResUpdateEnd);
            JRResourceUpdate.getInstance().m_updateOnProgress -= new JRResourceUpdate.UpdateOnProgress(ResUpdateOnPress);

            Close();
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_RESOURCE_OVERSIZE) //内存容量不足
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_NET_ERR); //网络异常;
            m_retry.gameObject.SetActiveRecursively(true);
            m_exit.gameObject.SetActiveRecursively(true);
            Debug.LogError(message);
        }
        else if ( resCode == (int)ResUpdateErrorCode.UPDATE_TOKEN_INVALID )
        {
        	NetworkManager.getInstance().ShowReLoginBtn();
        }
    }
    
    /// <summary>
    /// The codes mirror ResUpdateEnd, except that success detaches the APK handlers and starts the
    /// resource update, and UPDATE_KEEP_UPDATEVERSION installs the downloaded package and quits.
    /// </summary>
    private void ApkUpdateEnd(int resCode, string message)
    {
        if (resCode == (int)ResUpdateErrorCode.UPDATE_CONFIGFILE_FAILED)
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_NET_ERR);
            m_retry.gameObject.SetActiveRecursively(true);
            m_exit.gameObject.SetActiveRecursively(true);
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_DOWNLOAD_RESOURCE_FAILED)     //下载资源失败
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_NET_ERR); //网络异常;
            m_retry.gameObject.SetActiveRecursively(true);
            m_exit.gameObject.SetActiveRecursively(true);
            Debug.LogError(message);
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_DOWNLOAD_RESOURCE_SUCCESS)    //安装资源
        {
            JRApkUpdate.getInstance().m_apkUpdateStageChange -= new JRApkUpdate.APKUpdateStageChange(ApkUpdateStageChange);
            JRApkUpdate.getInstance().m_APKUpdateEnd -= new JRApkUpdate.APKUpdateEnd(ApkUpdateEnd);
            JRApkUpdate.getInstance().m_APKUpdateProgress -= new JRApkUpdate.APKUpdateProgress(ApkUpdateOnPress);
            JRApkUpdate.getInstance().m_showNotForceUpdateTip -= new JRApkUpdate.ShowNotForceUpdateTip(NotForceUpdateTip);
            UpdateRes();
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_KEEP_UPDATEVERSION)         //直接安装apk
        {
            PlatformFunction.getInstance().InstallApk();
            Application.Quit();
        }
        else if (resCode == (int)ResUpdateErrorCode.UPDATE_RESOURCE_OVERSIZE)       //内存容量不足
        {
            UI_Message.text = StringInfo.getString(StringInfo.STR_NET_ERR);
            m_retry.gameObject.SetActiveRecursively(true);
            m_exit.gameObject.SetActiveRecursively(true);
            Debug.LogError(message);
        }
        else if ( resCode == (int)ResUpdateErrorCode.UPDATE_TOKEN_INVALID )
        {
        	NetworkManager.getInstance().ShowReLoginBtn();       	
        }
    }

    private void ResUpdateOnPress(int now, int total)
    {
        // For now 3 and total 8, the slider is 0.375 and the label shows 37%. total must not be
        // zero, or the ratio becomes infinite or NaN.
        UI_ResProgress.sliderValue = now / (float)total;
        UI_ResProgressLabel.text = string.Empty + (int)(UI_ResProgress.sliderValue * 100) + "%";
    }
    
    private void ApkUpdateOnPress(float per)
    {
        UI_ResProgress.sliderValue = per;
        // The label shows two decimals: per 0.4567 gives 45, and 4567 % 100 gives 67, so the label
        // reads 45.67%.
        UI_ResProgressLabel.text =  string.Empty + (int)(per * 100) + "." + (int)(per * 10000) % 100 + "%";
    }
}
