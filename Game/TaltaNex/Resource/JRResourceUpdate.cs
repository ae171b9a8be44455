/*
 * Checks and updates game resources in two modes, INIT at startup and TOTAL for a full update. An
 * entry point sends the stored version to the resource server. A good reply starts a worker thread
 * that builds a download queue, and Update, polling each frame, starts the downloads on the main
 * thread. Each file is downloaded by a coroutine, saved on another thread, then removed from the
 * head of the queue, so index 0 is the file in progress. Stage, progress and result go out through
 * events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace TaltaNex.Resource
{
	public class JRResourceUpdate : MonoBehaviour
	{
		public const int FILE_MUST_UPDATE = 1;
		/// <summary>
		/// The resource update type.
		/// </summary>
		private ResourceUpdateType m_resourceUpdateType;

		/// <summary>
		/// The mode decides which files are queued, how progress is totalled, whether base.db is
		/// written after downloads and whether the new version is saved.
		/// </summary>
		public enum ResourceUpdateType
		{
			INIT = 0,
			TOTAL
		}

		public delegate void StageChange (ResourceUpdateState state);

		public delegate void UpdateOnProgress (int now, int total);

		public delegate void LackResourceTip ();

		public delegate void UpdateEnd (int resCode, string message);

		/// <summary>
		/// Set when the server accepts the request; cleared by Update once the worker thread has
		/// set m_getResUpdateListEnd.
		/// </summary>
		private bool m_getUpdateListState;
		private bool m_getResUpdateListEnd;
		private List<ResLocationInfoExt> m_resLocationInfoList;
		private List<SDKResourceInfo> m_updateResourceList;
		private int m_updateResourceCount;
		private int m_resVersion;
		private int m_resourceIdx;
		private bool m_isResUpdating;

		/// <summary>
		/// Cleared in INIT when a file needing an update is not in the SDK store and may not be
		/// downloaded; while false, the server's new version is not saved.
		/// </summary>
		private bool m_isInitUpdateResource = true;
		private static JRResourceUpdate m_instance;
		private string m_rootURL = "";

		public static JRResourceUpdate getInstance ()
		{
			if (m_instance == null) {
				GameObject gameObject = TaltaNex.Resource.Common.JRCommonFunc.CreateResourceUpdateLogic ();
				m_instance = gameObject.AddComponent<JRResourceUpdate> ();
				TaltaNex.Resource.Common.JRCommonFunc.InitNetWork ();
			}

			return m_instance;
		}

		private WWW m_update;

		//-----------资源加载状态枚举StatrtBegin
		public enum ResourceUpdateState{
			BeginUpdate,
			Updating,
			EndUpdate		}
		;

		public event StageChange m_stageChange;

		public event UpdateOnProgress m_updateOnProgress;

		public event LackResourceTip m_lackResourceTip;

		/// <summary>
		/// Result codes passed by this class: 0 after downloads finish, 1 for a server error reply,
		/// 2 when nothing needed downloading, 3 when the request fails, 4 when a download fails.
		/// </summary>
		public event UpdateEnd m_updateEnd;

		//-----------资源加载状态枚举EndStop

		public bool CheckInitRes ()
		{
			m_resourceUpdateType = ResourceUpdateType.INIT;

			//设置正在验证资源
			m_isResUpdating = true;

			//重新发一次请求会尝试修复一些丢失的资源
			m_resVersion = 0;
			return DealNativeResourceDB ();
		}
		//判断资源是否正常
		
		public bool IsResUpdating ()
		{
			return m_isResUpdating;
		}

		private void SendResourceUpdate (int version)
		{
			//网络处理更新读取配置文件
			GetUpdatePlantResReq reqMessage = new GetUpdatePlantResReq ();
			reqMessage.terminalInfo = JRUserSetConfig.GetTerminalInfo ();
			reqMessage.identify = JRUserSetConfig.GetPackageName ();
			reqMessage.missFile = new List<FileVerInfoExt> ();
			reqMessage.resVer = version;

			ResourceUpdateNetworkManager.getInstance ().sendRequest (JRNetConfig.RESOURCE_SERVER_TAG, JRMessageCodeConfig.GetUpdatePlantResReq_Code,
				reqMessage, onNetworkResponse, onNetworkFail);

			if (m_stageChange != null) {
				m_stageChange (ResourceUpdateState.BeginUpdate);
			}
		}

		/// <summary>
		/// Returns false only if the store holds more than one resource but no version record;
		/// otherwise it requests from version 0 or from the stored version.
		/// </summary>
		private bool DealNativeResourceDB ()
		{
			int resCount = JRPersistenceResourceData.getInstance ().getResourceCnt ();
			if (resCount <= 1) {
				SendResourceUpdate (0);
				return true;
			}

			res_info resData = JRPersistenceResourceData.getInstance ().getResourceInfo ();
			if (resData == null) {
				return false;
			}

			SendResourceUpdate (resData.res_version);
			return true;
		}

		/// <summary>
		/// Plain concatenation for the queue head, so rootUrl and dir must carry their own slashes.
		/// </summary>
		private string GetResourceDownloadUrl ()
		{
			return m_rootURL + m_updateResourceList [0].dir + m_updateResourceList [0].resName;
		}

		private bool IsFileUpdateOver ()
		{
			if (m_updateResourceList.Count <= 0) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Hands worker-thread results back to the main thread: a finished queue starts the
		/// downloads, and a finished save moves on to the next file. Saves are not watched while a
		/// list fetch is pending.
		/// </summary>
		private void Update ()
		{
			if (m_getUpdateListState) {
				if (m_getResUpdateListEnd) {
					m_getUpdateListState = false;
					RealUpdateResourceList ();
				}
			} else {
				if (isSavingResource) {
					if (isSavingResourceEnd) {
						isSavingResource = false;
						UpdateNextFile ();
					}
				}
			}
		}

		private void UpdateOnProgressTip ()
		{
			//更新进度
			if (m_updateOnProgress != null) {
				m_updateOnProgress (m_resourceIdx, m_updateResourceCount);
			}
		}

		private void UpdateResourceEnd ()
		{
			I_UpdateEnd (0, "");
		}

		/// <summary>
		/// Writes the bytes unchanged to base.db, replacing any old file; errors are only logged,
		/// and the caller still goes on to report the end.
		/// </summary>
		private void UnPackBaseDB (byte[] bArray)
		{
			try {
				string path = JRUserSetConfig.GetExtendResPath () + "base.db";
				if (File.Exists (path)) {
					File.Delete (path);
				}
				FileStream fs = File.Create (path);
				fs.Write (bArray, 0, bArray.Length);
				fs.Close ();
				
			} catch (Exception ex) {
				Debug.LogError ("unPackBaseDb error" + ex.Message);
			}
		}

		//下载完成后，对resDb覆盖文件进行解压缩
		private void UnPackBaseDBAndUpdateFileEnd (byte[] res_content)
		{
			if (m_resourceUpdateType == ResourceUpdateType.INIT) {
				UnPackBaseDB (res_content);
			}
			UpdateResourceEnd ();
		}

		/// <summary>
		/// Set by SaveResource on a worker thread and cleared by Update before it advances the
		/// queue.
		/// </summary>
		bool isSavingResource = false;
		bool isSavingResourceEnd = false;

		/// <summary>
		/// Saves the queue head, whose content UpdateFile has just filled; the item stays at index
		/// 0 until UpdateNextFile removes it after this save.
		/// </summary>
		private void SaveResource ()
		{
			isSavingResource = true;
			isSavingResourceEnd = false;
			JRPersistenceResourceData.getInstance ().AddResource (m_updateResourceList [0], m_updateResourceList [0].resContent.Length);
			isSavingResourceEnd = true;
		}

		/// <summary>
		/// TOTAL always saves the version from the server reply; INIT saves it only when no needed
		/// file was left out of the queue.
		/// </summary>
		private void ChangeResourceVersion ()
		{
			if (m_resourceUpdateType == ResourceUpdateType.TOTAL) {
				JRPersistenceResourceData.getInstance ().ChangeResourceInfo (m_resVersion);
			} else {
				if (m_resourceUpdateType == ResourceUpdateType.INIT) {
					//如果完全更新完成，那么修改节点版本值
					if (m_isInitUpdateResource) {
						JRPersistenceResourceData.getInstance ().ChangeResourceInfo (m_resVersion);
					}
				}
			}
		}

		private void UpdateNextFile ()
		{
			m_updateResourceList.RemoveAt (0);
			m_resourceIdx++;
			// After the last file: raise EndUpdate, save the version, then write base.db from the
			// store (INIT only) and report code 0.
			if (IsFileUpdateOver ()) {
				if (m_stageChange != null) {
					m_stageChange (ResourceUpdateState.EndUpdate);
				}
				ChangeResourceVersion ();

				res_data resData = JRPersistenceResourceData.getInstance ().getResourceByteFlow ("base.db");
				if (resData != null) {
					UnPackBaseDBAndUpdateFileEnd (resData.res_content);
				} else {
					UpdateResourceEnd ();
				}

			} else {
				UpdateOnProgressTip ();
				StartCoroutine (UpdateFile ());
			}
		}

		/// <summary>
		/// A failed download reports code 4 with the WWW error and starts no further file, so the
		/// chain stops there.
		/// </summary>
		private IEnumerator UpdateFile ()
		{
			string resURL = GetResourceDownloadUrl ();
			m_update = null;
			try {
				Debug.LogError ("UpdateFile " + resURL);
				m_update = new WWW (resURL);
			} catch (Exception ex) {
				Debug.LogError (ex.Message);
				I_UpdateEnd (4, "");
			}

			yield return m_update;

			if (m_update.isDone && m_update.error == null) {
				//解压缩，放到内存流中
				MemoryStream memoryStream = new MemoryStream ();
				memoryStream.Write (m_update.bytes, 0, m_update.bytes.Length);
				memoryStream.Close ();
				m_updateResourceList [0].resContent = memoryStream.ToArray ();
				//写数据库，update完成单一文件
				Thread thread = new Thread (SaveResource);
				thread.Start ();
			} else {
				I_UpdateEnd (4, m_update.error);
			}
		}

		/// <summary>
		/// Runs on the main thread once the queue is built. The progress total is the queue length
		/// in INIT, or every listed file in TOTAL, and the start index is their difference.
		/// Example: 10 listed files with 3 queued gives TOTAL progress 7 of 10, while INIT starts
		/// at 0 of 3.
		/// </summary>
		private void RealUpdateResourceList ()
		{
			if (m_resourceUpdateType == ResourceUpdateType.INIT) {
				m_updateResourceCount = m_updateResourceList.Count;
			} else {
				if (m_resourceUpdateType == ResourceUpdateType.TOTAL) {
					m_updateResourceCount = CalulateResouceCount (m_resLocationInfoList);
				}
			}

			m_resourceIdx = m_updateResourceCount - m_updateResourceList.Count;
			if (m_updateResourceList.Count > 0) {
				//开始下载队列更新文件
				if (m_stageChange != null) {
					m_stageChange (ResourceUpdateState.Updating);
				}

				UpdateOnProgressTip ();
				StartCoroutine (UpdateFile ());
			} else {
				// Nothing to download: base.db is still written in either mode, progress shows 1
				// of 1, and code 2 ends the update.
				res_data resData = JRPersistenceResourceData.getInstance ().getResourceByteFlow ("base.db");
				if (resData != null) {
					UnPackBaseDB (resData.res_content);
				} else {
					Debug.LogError ("########################resData is nill");
				}
				//更新进度
				if (m_updateOnProgress != null) {
					m_updateOnProgress (1, 1);
				}
				ChangeResourceVersion ();
				I_UpdateEnd (2, "");
			}
		}

		/// <summary>
		/// Runs on a worker thread. A listed file that needs an update is copied from the SDK
		/// resource store if found there. Otherwise TOTAL queues it, while INIT queues it only if
		/// optional is 1 or it already exists locally, and if not, clears m_isInitUpdateResource.
		/// </summary>
		private void GetUpdateList ()
		{
			m_updateResourceList = new List<SDKResourceInfo> ();
			for (int j = 0; j < m_resLocationInfoList.Count; j++) {
				for (int i = 0; i < m_resLocationInfoList [j].fileVerInfo.Count; i++) {
					SDKResourceInfo resource = JRPersistenceResourceData.getInstance ().GetSDKResourceInfo (m_resLocationInfoList [j].fileVerInfo [i].name, m_resLocationInfoList [j].fileVerInfo [i].ver);

					bool resourceExists = resource.exist;

					if (resource.isNeedUpdate) {
						SDKResourceInfo newResource = PersistenceSDKResourceData.getInstance ().GetSDKResourceInfo (m_resLocationInfoList [j].fileVerInfo [i].name, m_resLocationInfoList [j].fileVerInfo [i].ver);
						if (newResource != null) {
							JRPersistenceResourceData.getInstance ().AddResource (newResource, newResource.resContent.Length);
						} else {
							bool updateabled = false;
							if (m_resourceUpdateType == ResourceUpdateType.TOTAL) {
								updateabled = true;
							} else if (m_resourceUpdateType == ResourceUpdateType.INIT) {
								if (m_resLocationInfoList [j].fileVerInfo [i].optional == 1) {
									updateabled = true;
								} else {
									//如果数据库有不需更新里面的文件，原有业务逻辑允许更新
									if (resourceExists) {
										updateabled = true;
									}
								}
							}
							if (updateabled) {
								SDKResourceInfo sdkresInfo = new SDKResourceInfo ();
								sdkresInfo.dir = m_resLocationInfoList [j].commonPath;
								sdkresInfo.resName = m_resLocationInfoList [j].fileVerInfo [i].name;
								sdkresInfo.resVersion = m_resLocationInfoList [j].fileVerInfo [i].ver;
								m_updateResourceList.Add (sdkresInfo);
							} else {
								//有文件不需要更新，则修改标记位
								if (m_resourceUpdateType == ResourceUpdateType.INIT) {
									m_isInitUpdateResource = false;
								}
							}
						}
					}
				}
			}

			m_getResUpdateListEnd = true;
		}

		//外发出错重启函数
		public void UpdateRetry ()
		{
			if (m_resourceUpdateType == ResourceUpdateType.INIT) {
				CheckInitRes ();
			} else {
				if (m_resourceUpdateType == ResourceUpdateType.TOTAL) {
					UpdateAllResource ();
				}
			}
		}

		/// <summary>
		/// Shows the lack resource tip.
		/// </summary>
		/// <param name="path">Path.</param>
		//回调方法
		public void ShowLackResourceTip (string path)
		{
			//发出委托,让游戏部分自行处理
			if (m_lackResourceTip != null) {
				m_lackResourceTip ();
			}
		}

		//当前计算获取需要更新的文件
		private int CalulateResouceCount (List<ResLocationInfoExt> resLocationInfo)
		{
			int resCount = 0;
			for (int index = 0; index < resLocationInfo.Count; index++) {
				resCount += resLocationInfo [index].fileVerInfo.Count;
			}
			return resCount;
		}

		/// <summary>
		/// Unlike CheckInitRes, there is no version-0 fallback: a store without a version record
		/// returns false.
		/// </summary>
		public bool UpdateAllResource ()
		{
			m_resourceUpdateType = ResourceUpdateType.TOTAL;

			//正在验证资源
			m_isResUpdating = true;

			//重新发一次请求会尝试修复一些丢失的资源
			m_resVersion = 0;
			res_info resData = JRPersistenceResourceData.getInstance ().getResourceInfo ();
			if (resData == null) {
				return false;
			}

			SendResourceUpdate (resData.res_version);
			return true;
		}

		//发出资源更新完成消息------外部统一关闭更新的入口
		public void I_UpdateEnd (int code, string error)
		{
			m_isResUpdating = false;
			//发出委托,让游戏部分自行处理
			if (m_updateEnd != null) {
				m_updateEnd (code, error);
			}
		}

		/// <summary>
		/// Handles only the update-list reply. On success, the flags are reset before the worker
		/// thread starts, so Update waits for the new list.
		/// </summary>
		private void onNetworkResponse (TaltaNex.Communion.JRCom_Message recvData)
		{
			int code = recvData.head.code;
			switch (code) {
			case JRMessageCodeConfig.GetUpdatePlantResResp_Code:
				GetUpdatePlantResResp msg = (GetUpdatePlantResResp)recvData.message;
				if (msg.errorCode == 0) {
					m_rootURL = msg.rootUrl;
					m_resVersion = msg.resVer;

					m_getUpdateListState = true;
					m_resLocationInfoList = msg.resLocationInfo;
					m_isInitUpdateResource = true;
					m_getResUpdateListEnd = false;
					global::System.Threading.Thread thread = new global::System.Threading.Thread (GetUpdateList);
					thread.Start ();
				} else {
					// A nonzero server error raises EndUpdate, then reports code 1 with the
					// server's code and message.
					if (m_stageChange != null) {
						m_stageChange (ResourceUpdateState.EndUpdate);
					}
					//错误文字显示
					I_UpdateEnd (1, "Server ErrorCode：" + msg.errorCode + "，ErrMsg：" + msg.errorMessage);
				}
				break;
			default:
				break;
			}
		}


		/// <summary>
		/// Only a failed update-list request is reported, as code 3.
		/// </summary>
		private void onNetworkFail (TaltaNex.Communion.JRCom_Message sendData)
		{
			int code = sendData.head.code;
			switch (code) {
			case JRMessageCodeConfig.GetUpdatePlantResReq_Code:
				I_UpdateEnd (3, "");

				break;
			default:
				break;
			}
		}
	}
}
