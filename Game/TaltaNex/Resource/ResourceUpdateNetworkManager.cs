/*
 * Keeps a map from server tag to connection, sends requests over them and routes replies back to
 * callbacks. sendRequest gives each request a sequence number and stores its arguments under it.
 * Each FixedUpdate polls every connection for one reply and one failed message, matches each by
 * head.firstTransaction, and removes the stored entry before calling back. A reply with error code
 * 99 ends the running resource or APK update with a relogin code instead of reaching its callback.
 * One instance is kept, created on demand by getInstance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TaltaNex.Communion;
using TaltaNex.Resource.Common;
using TaltaNex.Resource;

namespace TaltaNex.Resource
{
    public class ResourceUpdateNetworkManager : MonoBehaviour
    {
        public delegate void ResponseDelegate(JRCom_Message msg);
        public delegate void SendFailDelegate(JRCom_Message msg);
        static private ResourceUpdateNetworkManager m_Instance;

        /// <summary>
        /// Everything needed to call back or resend one request, stored in m_SendMessages under its
        /// sequence number.
        /// </summary>
        class SendMessageArgs
        {
            public int servetTag;
            public int messageCode;
            public JRBaseRequestHead request;
            public ResponseDelegate responseCallback;
            public SendFailDelegate sendFailCallback;
        }

        /// <summary>
        /// Last sequence number handed out. It starts at 0, so the first request gets 1.
        /// </summary>
        private long       m_Sequence;
        private Dictionary<int, JRCom_ConnectionBase> m_ConnectionMap;
        private Dictionary<long, SendMessageArgs> m_SendMessages;
        /// <summary>
        /// Both maps are built here, and the other methods expect them to exist.
        /// </summary>
        void Awake()
        {
            m_ConnectionMap = new Dictionary<int, JRCom_ConnectionBase>();
            m_SendMessages = new Dictionary<long, SendMessageArgs>();

            m_Instance = this;
        }

        /// <summary>
        /// At most one reply and one failed message are taken from each connection per fixed step,
        /// and any others wait for later steps.
        /// </summary>
        void FixedUpdate()
        {
            JRCom_Message msg;
            foreach (KeyValuePair<int, JRCom_ConnectionBase> pair in m_ConnectionMap)
            {
                msg = pair.Value.getOneResponse();
                if (msg != null)
                {
                    onMsgSendSuccess(msg);
                }
                msg = pair.Value.getOneFailMessage();
                if (msg != null)
                {
                    onMsgSendFail(msg);
                }
                msg = null;
            } 
        }

        /// <summary>
        /// Clearing m_Instance lets getInstance build a fresh manager, with an empty connection
        /// map, after this one is destroyed.
        /// </summary>
        void OnDestroy()
        {
            foreach (KeyValuePair<int, JRCom_ConnectionBase> pair in m_ConnectionMap)
            {
                pair.Value.disconnectServer();
            }
            m_ConnectionMap.Clear();

            m_Instance = null;
            Debug.Log("ConnectionPool destroy");
        }

        public static ResourceUpdateNetworkManager getInstance()
        {
            if (m_Instance == null)
            {
                GameObject go1 = JRCommonFunc.CreateResourceUpdateLogic();
                m_Instance = go1.AddComponent<ResourceUpdateNetworkManager>();
            }
            return m_Instance;
        }

        /// <summary>
        /// Returns an empty string for an unknown tag.
        /// </summary>
        public string getServerAddressByTag(int serverTag)
        {
            JRCom_ConnectionBase con = null;
            if (m_ConnectionMap.TryGetValue(serverTag, out con))
            {
                return con.getServerAddress();
            }
            return "";
        }

        /// <summary>
        /// Returns 0 for an unknown tag.
        /// </summary>
        public int getServerPortByTag(int serverTag)
        {
            JRCom_ConnectionBase con = null;
            if (m_ConnectionMap.TryGetValue(serverTag, out con))
            {
                return con.getServerPort();
            }
            return 0;
        }

        /// <summary>
        /// An existing tag is replaced: its old connection is disconnected and dropped first. Each
        /// new connection is an HTTP one using a new ProtocolHelper as recognizer and the dev-build
        /// flag, and the method always returns true.
        /// </summary>
        public bool addServer(int serverTag, int serverId, string serverAddress, int port, bool autoReconnect)
        {
            if (m_ConnectionMap.ContainsKey(serverTag))
            {
                Debug.Log("server tag=" + serverTag + " exists, remove it");
                removeServer(serverTag);
            }
            Debug.Log("add server tag=" + serverTag + ",address=" + serverAddress);

            

            JRCom_MessageRecognizer recognizer = new ProtocolHelper();
            JRCom_HTTPConnection con = new JRCom_HTTPConnection(serverId, serverAddress, port, recognizer, JRUserSetConfig.GetDevBuild());
            m_ConnectionMap.Add(serverTag, con);
            return true;
        }

        /// <summary>
        /// Returns true even when the tag is not found.
        /// </summary>
        public bool removeServer(int serverTag)
        {
            JRCom_ConnectionBase con = null;
            if (m_ConnectionMap.TryGetValue(serverTag, out con))
            {
                con.disconnectServer();
                m_ConnectionMap.Remove(serverTag);
            }
            return true;
        }

        public bool connectServer(int serverTag)
        {
            bool hasConnectServer = false;
            JRCom_ConnectionBase con = null;
            if (m_ConnectionMap.TryGetValue(serverTag, out con))
            {
                hasConnectServer = con.connectServer();
            }
            return hasConnectServer;
        }

        public bool disconnectServer(int serverTag)
        {
            bool hasDisconnectServer = false;
            JRCom_ConnectionBase con = null;
            if (m_ConnectionMap.TryGetValue(serverTag, out con))
            {
                hasDisconnectServer = con.disconnectServer();
            }
            return hasDisconnectServer;
        }        

        /// <summary>
        /// The counter is bumped before sending, and the arguments are stored only when the
        /// connection accepts the request, so a refused request never gets a callback. The number
        /// is returned either way, and -1 for an unknown tag. When the number just used is
        /// Int64.MaxValue, the counter is reset to 0 first, so that call returns 0 and the next
        /// request uses 1.
        /// </summary>
        public long sendRequest(int serverTag, int msgCode, JRBaseRequestHead request, ResponseDelegate responseCallback, SendFailDelegate sendFailCallback)
        {
            JRCom_ConnectionBase con = null;
            if (m_ConnectionMap.TryGetValue(serverTag, out con))
            {
                m_Sequence++;
                if (con.sendRequest(msgCode, request, m_Sequence))
                {
                    SendMessageArgs m = new SendMessageArgs();
                    m.servetTag = serverTag;
                    m.messageCode = msgCode;
                    m.request = request;
                    m.responseCallback = responseCallback;
                    m.sendFailCallback = sendFailCallback;
                    m_SendMessages.Add(m_Sequence, m);
                }
                if (m_Sequence == Int64.MaxValue)
                {
                    m_Sequence = 0;
                }
                return m_Sequence;
            }
            Debug.LogError("server tag " + serverTag + " not found");
            return -1;
        }

		/// <summary>
		/// Unknown tags are ignored.
		/// </summary>
		public void clearMessageQueueByTag(int serverTag)
		{
			JRCom_ConnectionBase con = null;
            if (m_ConnectionMap.TryGetValue(serverTag, out con))
            {
				con.clearMessageQueue();
            }
		}

        /// <summary>
        /// Replies whose firstTransaction matches no stored entry are dropped. The entry is removed
        /// before any callback, so a second reply for the same sequence finds nothing.
        /// </summary>
        private void onMsgSendSuccess(JRCom_Message recvMsg)
        {
            SendMessageArgs m = null;
            if (m_SendMessages.TryGetValue(recvMsg.head.firstTransaction, out m))
            {
                m_SendMessages.Remove(recvMsg.head.firstTransaction);

                // IsInherit only checks base types, so the message must derive from
                // JRBaseResponseHead.
                if (IsInherit(recvMsg.message.GetType(), typeof(JRBaseResponseHead)))
                {
                    //resCode 99 means the user session expires.
                    int _errorCode = ((JRBaseResponseHead)recvMsg.message).errorCode;
                    // If a resource update is running it gets the relogin end, and otherwise the
                    // APK updater does, with RES_UPDATE_RELOGIN (5). In both cases the request's
                    // own callback is skipped.
                    if (_errorCode == 99)
                    {
                        if (JRResourceUpdate.getInstance().IsResUpdating())
                        {
                            JRResourceUpdate.getInstance().I_UpdateEnd(JRNetConfig.RES_UPDATE_RELOGIN, "");
                        }
                        else
                        {
                            JRApkUpdate.getInstance().I_APKUpdateEnd(JRNetConfig.RES_UPDATE_RELOGIN, "");
                        }

                        return;
                    }
                }

                if (m.responseCallback != null)
                {
                    m.responseCallback(recvMsg);
                }
            }
        }

        /// <summary>
        /// Reuses onCancelClicked to drop the stored entry and call the request's sendFailCallback.
        /// A running resource update is then also ended with RES_UPDATE_RES_ERROR.
        /// </summary>
        private void onMsgSendFail(JRCom_Message sendMsg)
        {
            onCancelClicked(sendMsg);

            if (JRResourceUpdate.getInstance().IsResUpdating())
            {
                JRResourceUpdate.getInstance().I_UpdateEnd(JRNetConfig.RES_UPDATE_RES_ERROR, "");
            }
        }

        /// <summary>
        /// Resends a stored request under a new sequence number. The old entry is removed first, so
        /// the original number no longer matches any reply.
        /// </summary>
        void onRetryClicked(object obj)
        {
            JRCom_Message m = (JRCom_Message)obj;

            SendMessageArgs sm = null;
            if (m_SendMessages.TryGetValue(m.head.firstTransaction, out sm))
            {
                m_SendMessages.Remove(m.head.firstTransaction);
                sendRequest(sm.servetTag, sm.messageCode, sm.request, sm.responseCallback, sm.sendFailCallback);
            }
        }

        /// <summary>
        /// With no stored entry for the message, nothing is called.
        /// </summary>
        void onCancelClicked(object obj)
        {
            JRCom_Message m = (JRCom_Message)obj;

            SendMessageArgs sm = null;
            if (m_SendMessages.TryGetValue(m.head.firstTransaction, out sm))
            {
                m_SendMessages.Remove(m.head.firstTransaction);
                if (sm.sendFailCallback != null)
                {
                    sm.sendFailCallback(m);
                }
            }
        }

        /// <summary>
        /// Walks the base-type chain recursively and returns false once it reaches a type with no
        /// base. For example, GetUpdateModResp matches JRBaseResponseHead on the first step.
        /// </summary>
        bool IsInherit(Type type, Type BaseType)
        {
            if (type.BaseType == null)
                return false;
            if (type.BaseType == BaseType)
                return true;
            return IsInherit(type.BaseType, BaseType);
        }
    }
}
