/*
 * Asks the server for a newer APK, downloads it and hands it to the platform installer.
 * StartApkUpdate sends one query for the running package. onNetworkResponse reads the first file
 * entry returned and, by its update policy, downloads at once, passes a tip to the caller, or
 * reports that no update is needed. ContinueApkUpdate installs a downloaded file that is new
 * enough, or else starts the download, which Update polls each frame to raise progress and end
 * events. Callers learn results through the events, and the paths that end an update go through
 * I_APKUpdateEnd with a JRNetConfig APK code.
 */
using UnityEngine;
using TaltaNex.Communion;
using System.IO;
using System.Collections.Generic;
using TaltaNex.Resource.Common;
using TaltaNex.Resource.thirdSupport;


namespace TaltaNex.Resource
{
    public class JRApkUpdate : MonoBehaviour
    {
        public enum APKUpdateState
        {
            BeginUpdate = 0,
            Updating,
            EndUpdate,

        }
        public delegate void APKUpdateStageChange(APKUpdateState state);
        public delegate void APKUpdateProgress(float per);
        public delegate void APKUpdateEnd(int resCode, string message);
        public delegate void ShowNotForceUpdateTip(string tip);
        /// <summary>
        /// Update policy values compared with the server's updatePolicy. Any value other than 1 or
        /// 2 is handled as no update.
        /// </summary>
        private const int APK_UPDATE_FORCE = 1;
        private const int APK_UPDATE_NOT_FORCE = 2;
        private const int APK_UPDATE_NOT_UPDATE = 3;

        /// <summary>
        /// Used both as the download target under the extended resource path and as the name passed
        /// to InstallApk.
        /// </summary>
        private const string APK_NAME = "plantwar.apk";

        private ShowNotForceUpdateTip m_showNotForceUpdateTipHandler;
        private APKUpdateStageChange m_apkUpdateStageChangeHandler;
        private APKUpdateProgress m_APKUpdateProgressHandler;
        private APKUpdateEnd m_APKUpdateEndHandler;
        public event ShowNotForceUpdateTip m_showNotForceUpdateTip
        {
            add { m_showNotForceUpdateTipHandler += value; }
            remove { m_showNotForceUpdateTipHandler -= value; }
        }
        public event APKUpdateStageChange m_apkUpdateStageChange
        {
            add { m_apkUpdateStageChangeHandler += value; }
            remove { m_apkUpdateStageChangeHandler -= value; }
        }

        public event APKUpdateProgress m_APKUpdateProgress
        {
            add { m_APKUpdateProgressHandler += value; }
            remove { m_APKUpdateProgressHandler -= value; }
        }

        public event APKUpdateEnd m_APKUpdateEnd
        {
            add { m_APKUpdateEndHandler += value; }
            remove { m_APKUpdateEndHandler -= value; }
        }

        private static JRApkUpdate m_instance;

        /// <summary>
        /// Lazily attaches the single updater to the object made by CreateResourceUpdateLogic, and
        /// later calls reuse it.
        /// </summary>
        public static JRApkUpdate getInstance()
        {
            if (m_instance == null)
            {
                GameObject go1 = JRCommonFunc.CreateResourceUpdateLogic();
                m_instance = go1.AddComponent<JRApkUpdate>();
            }
            return m_instance;
        }

        /// <summary>
        /// Resetting the shown progress to 0 lets the first download progress above 0.0001 be
        /// reported.
        /// </summary>
        public void StartApkUpdate()
        {
            Debug.Log("StartApkUpdate");
            m_downloadedAPKShowPer = 0.0f;
            JRCommonFunc.InitNetWork();
            SendApkUpdateReq();
        }

        /// <summary>
        /// Reports a single module, this package's name with its version code. BeginUpdate is
        /// raised right after the send call, whatever sendRequest returned.
        /// </summary>
        void SendApkUpdateReq()
        {
            GetUpdateModReq req = new GetUpdateModReq();
            req.terminalInfo = JRUserSetConfig.GetTerminalInfo();
            req.apkInfo = new List<ModInfo>();
            ModInfo info = new ModInfo();
            info.identify = JRUserSetConfig.GetPackageName();
            info.modVer = JRPlatformFunction.GetVersionCode();
            req.apkInfo.Add(info);
            ResourceUpdateNetworkManager.getInstance().sendRequest(JRNetConfig.RESOURCE_SERVER_TAG, JRMessageCodeConfig.GetUpdateModReq_Code, req, onNetworkResponse, onNetworkFail);

            I_APKUpdateStageChange(APKUpdateState.BeginUpdate);
        }

        /// <summary>
        /// Public so ResourceUpdateNetworkManager can end the APK update with a relogin code.
        /// </summary>
        public void I_APKUpdateEnd(int resCode, string message)
        {
            if (m_APKUpdateEndHandler != null)
            {
                m_APKUpdateEndHandler(resCode, message);
            }
        }

        private void I_APKUpdateStageChange(APKUpdateState state)
        {
            if (m_apkUpdateStageChangeHandler != null)
            {
                m_apkUpdateStageChangeHandler(state);
            }
        }

        /// <summary>
        /// fileAlias is passed to the helper as the expected MD5. Each call replaces the helper, so
        /// Update watches only the newest download, and setting m_isApkUpdating arms that polling.
        /// </summary>
        private void UpdateAPK(JRFileLocationInfoExt fileInfo)
        {
            m_downloadFileHelper = new DownloadFileHelper();
            string save_path = JRUserSetConfig.GetExtendResPath() + APK_NAME;
            m_downloadFileHelper.SetMd5(fileInfo.fileAlias);
            m_downloadFileHelper.BeginDownloadFile(fileInfo.fileUrl, save_path);
            m_isApkUpdating = true;
        }

        void OnUpdateProgress(float per)
        {
            if (m_APKUpdateProgressHandler != null)
            {
                m_APKUpdateProgressHandler(per);
            }
        }

        /// <summary>
        /// Last progress value reported. A new value is reported only when it exceeds this by more
        /// than 0.0001.
        /// </summary>
        private float m_downloadedAPKShowPer;

        /// <summary>
        /// Example: once 0.5 has been shown, 0.50005 raises nothing, while 0.5002 raises progress
        /// and Updating and becomes the new mark. On success or failure the flag is cleared, so the
        /// end event is raised once.
        /// </summary>
        private void Update()
        {
            if (m_isApkUpdating)
            {
                if (DownloadFileHelper.DOWNLOADING == m_downloadFileHelper.GetFileDownloadState())
                {
                    float per = m_downloadFileHelper.GetFileDownloadedProgress();
                    if (per > m_downloadedAPKShowPer + 0.0001)
                    {
                        OnUpdateProgress(per);
                        I_APKUpdateStageChange(APKUpdateState.Updating);
                        m_downloadedAPKShowPer = per;
                    }
                }

                else if (DownloadFileHelper.DOWNLOAD_SUC == m_downloadFileHelper.GetFileDownloadState())
                {
                    m_isApkUpdating = false;
                    I_APKUpdateEnd(JRNetConfig.APK_UPDATE_SUC, "");
                }
                else if (DownloadFileHelper.DOWNLOAD_FAILED == m_downloadFileHelper.GetFileDownloadState())
                {
                    m_isApkUpdating = false;
                    I_APKUpdateEnd(JRNetConfig.APK_UPDATE_ERROR, "");
                }
            }
        }

        /// <summary>
        /// True only when the file exists and its version is at least the server's. For example,
        /// local 12 against server 12 counts as newest and skips the download, while a missing file
        /// gives false.
        /// </summary>
        private bool IsLocalApkNewest(int netAPKVer)
        {
            string localApkPath = JRUserSetConfig.GetExtendResPath() + APK_NAME;
            FileInfo fileInfo = new FileInfo(localApkPath);
            if (fileInfo.Exists)
            {
                int localAPKVer = JRPlatformFunction.GetApkVersion(localApkPath);
                if (localAPKVer >= netAPKVer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the entry that onNetworkResponse stored. If the local file qualifies, it is
        /// installed and the app quits without raising an end event.
        /// </summary>
        public void ContinueApkUpdate()
        {
            if (IsLocalApkNewest(mFileLocationInfo.modVer))
            {
                //valid
                JRPlatformFunction.InstallApk(APK_NAME);
                //exit	
                Application.Quit();
            }
            else
            {
                UpdateAPK(mFileLocationInfo);
            }

        }

        /// <summary>
        /// Only the first fileInfo entry is used. Under the non-forced policy nothing more happens
        /// here: the entry stays stored, and the update goes on only if ContinueApkUpdate is called
        /// later.
        /// </summary>
        void onNetworkResponse(JRCom_Message recvData)
        {
            GetUpdateModResp resp = (GetUpdateModResp)recvData.message;
            if (resp.errorCode == JRNetConfig.ERROR_CODE_SUCCESS)
            {
                if (resp.fileInfo.Count > 0)
                {
                    mFileLocationInfo = resp.fileInfo[0];
                    if (mFileLocationInfo.updatePolicy == APK_UPDATE_FORCE) //forced update
                    {
                        ContinueApkUpdate();
                    }
                    else if (mFileLocationInfo.updatePolicy == APK_UPDATE_NOT_FORCE) //not forced
                    {
                        if (m_showNotForceUpdateTipHandler != null)
                        {
                            m_showNotForceUpdateTipHandler(resp.fileInfo[0].updateTip);
                        }
                    }
                    else
                    //not update
                    {
                        I_APKUpdateEnd(JRNetConfig.APK_UPDATE_NO_NEED_UPDATE, resp.errorMessage);
                    }
                }
                else
                {
                    I_APKUpdateEnd(JRNetConfig.APK_UPDATE_NO_NEED_UPDATE, resp.errorMessage);
                }

            }
            else
            {
                I_APKUpdateEnd(JRNetConfig.APK_UPDATE_SERVER_ERROR, resp.errorMessage);
            }
        }


        /// <summary>
        /// A send failure ends the update with APK_UPDATE_SEND_ERROR and an empty message.
        /// </summary>
        void onNetworkFail(JRCom_Message sendData)
        {
            I_APKUpdateEnd(JRNetConfig.APK_UPDATE_SEND_ERROR, "");
        }

        #region variables

        /// <summary>
        /// Server file entry chosen in onNetworkResponse. It supplies the version, URL and MD5 used
        /// by ContinueApkUpdate and UpdateAPK.
        /// </summary>
        private JRFileLocationInfoExt mFileLocationInfo;
        private DownloadFileHelper m_downloadFileHelper;
        private bool m_isApkUpdating;

        #endregion
    }
}
