/*
 * Keeps one HTTP connection per server tag. sendRequest numbers each request, hands it to the
 * tag's connection and files its callbacks under that number. FixedUpdate takes at most one reply
 * and one failure per connection each step and finds the request by the head's firstTransaction. A
 * reply is first checked for an expired session, then the game server's update tags are queued,
 * then the response callback runs. A failure reaches the fail callback either directly or through
 * a retry/cancel dialog, whose retry resends under a new number. A tag needs addServer and then
 * connectServer before its requests go out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TaltaNex.Communion;
using TaltaNex.Resource;

/// <summary>
/// The game's connections by server tag, on the GameLogic object. A reply finds its request by the
/// sequence in firstTransaction; replies and failures are handed out one per connection each
/// FixedUpdate. errorCode 99 means the session expired.
/// </summary>
public class NetworkManager : MonoBehaviour
{
    public delegate void ResponseDelegate(JRCom_Message msg);
    public delegate void SendFailDelegate(JRCom_Message msg);
    static private NetworkManager m_Instance;

    /// <summary>
    /// The game server's tag (module 20), which the shop calls are sent to.
    /// </summary>
    public const int categroyGAME = NetConfig.GAME_SERVER_TAG;

    /// <summary>
    /// Holds everything needed to resend a request or answer its owner, filed by sequence number.
    /// </summary>
    class SendMessageArgs
    {
        public int servetTag;
        public int messageCode;
        public BaseRequestHead request;
        public ResponseDelegate responseCallback;
        public SendFailDelegate sendFailCallback;
    }

    /// <summary>
    /// The last number handed out; it starts at 0, so the first request gets 1.
    /// </summary>
    private long m_Sequence;
    private Dictionary<int, JRCom_ConnectionBase> m_ConnectionMap;
    /// <summary>
    /// Requests awaiting a reply or a failure; an entry leaves on reply, on cancel, or when retry
    /// resends it.
    /// </summary>
    private Dictionary<long, SendMessageArgs> m_SendMessages;
    void Awake()
    {
        m_ConnectionMap = new Dictionary<int, JRCom_ConnectionBase>();
        m_SendMessages = new Dictionary<long, SendMessageArgs>();

        m_Instance = this;
    }

    void FixedUpdate()
    {
        JRCom_Message msg;
        // Iterates a copy, so a callback that adds or removes a server meanwhile does not alter
        // the dictionary being enumerated.
        foreach (KeyValuePair<int, JRCom_ConnectionBase> pair in new List<KeyValuePair<int, JRCom_ConnectionBase>>(m_ConnectionMap))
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
        }
    }

    void OnDestroy()
    {
        foreach (KeyValuePair<int, JRCom_ConnectionBase> pair in m_ConnectionMap)
        {
            // For the HTTP connection this clears its flag, so its thread leaves the loop after
            // its current post.
            pair.Value.disconnectServer();
        }
        m_ConnectionMap.Clear();

        m_Instance = null;
    }

    public static NetworkManager getInstance()
    {
        if (m_Instance == null)
        {
            GameObject go = CommonFunc.CreateGameLogic();
            m_Instance = go.GetComponent<NetworkManager>();
            if (m_Instance == null)
            {
                m_Instance = go.AddComponent<NetworkManager>();
            }
        }
        return m_Instance;
    }

    public string getServerAddressByTag(int serverTag)
    {
        JRCom_ConnectionBase con = null;
        if (m_ConnectionMap.TryGetValue(serverTag, out con))
        {
            return con.getServerAddress();
        }
        return "";
    }

    public int getServerPortByTag(int serverTag)
    {
        JRCom_ConnectionBase con = null;
        if (m_ConnectionMap.TryGetValue(serverTag, out con))
        {
            return con.getServerPort();
        }
        return 0;
    }

    public bool addServer(int serverTag, int serverId, string serverAddress, int port, bool autoReconnect)
    {
        // A tag already in use has its old connection disconnected and dropped first, so each tag
        // maps to the latest server.
        if (m_ConnectionMap.ContainsKey(serverTag))
        {
            Debug.Log("server tag=" + serverTag + " exists, remove it");
            removeServer(serverTag);
        }
        Debug.Log("add server tag=" + serverTag + ",address=" + serverAddress);

        JRCom_MessageRecognizer recognizer = new ProtocolHelper();
        // The connection stays idle until connectServer starts its sending thread.
        JRCom_HTTPConnection con = new JRCom_HTTPConnection(serverId, serverAddress, port, recognizer, PlatformData.getInstance().isDevBuild());
        m_ConnectionMap.Add(serverTag, con);
        return true;
    }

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
        JRCom_ConnectionBase con = null;
        if (m_ConnectionMap.TryGetValue(serverTag, out con))
        {
            return con.connectServer();
        }
        return false;
    }

    public long sendRequest(int serverTag, int msgCode, BaseRequestHead request, ResponseDelegate responseCallback, SendFailDelegate sendFailCallback)
    {
        JRCom_ConnectionBase con = null;
        if (m_ConnectionMap.TryGetValue(serverTag, out con))
        {
            // The number is taken before the send, so it is used up even when the connection
            // refuses the request.
            m_Sequence++;
            // Only an accepted request is filed; a refused one reaches neither callback.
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
            // After Int64.MaxValue has been used, the counter returns to 0, so numbering starts
            // again at 1.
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
    /// Tells the player the session has ended; the button returns to the login scene.
    /// </summary>
    public void ShowReLoginBtn()
    {
        // Hides the waiting indicator, since the request that showed it gets no response callback.
        Waiting.HideWaiting();
        DialogBtnDefine reLogin = new DialogBtnDefine();
        reLogin.BtnText = StringInfo.getString(StringInfo.STR_RELOGIN);
        reLogin.ClickBtnListener = gameObject;
        reLogin.ClickFuncName = "onReLoginClicked";
        DialogManager.showOneBtnTextDialog(StringInfo.getString(StringInfo.STR_LOGIN_TIMEOUT), reLogin);
    }

    private void onMsgSendSuccess(JRCom_Message recvMsg)
    {
        SendMessageArgs m = null;
        // A reply whose number is no longer filed, such as one for a cancelled request, is
        // dropped.
        if (m_SendMessages.TryGetValue(recvMsg.head.firstTransaction, out m))
        {
            // The entry is removed before any callback runs, so each number is answered once.
            m_SendMessages.Remove(recvMsg.head.firstTransaction);

            // Only response classes derived from JRBaseResponseHead carry errorCode; AliPayResp
            // qualifies through BaseResponseHead.
            if (IsInherit(recvMsg.message.GetType(), typeof(JRBaseResponseHead)))
            {
                //resCode 99 means the user session expires.
                if (((JRBaseResponseHead)recvMsg.message).errorCode == NetConfig.ERROR_CODE_TOKEN_EXPIRE)
                {
                    // On expiry the response callback is skipped, and the relogin dialog is the
                    // only outcome.
                    ShowReLoginBtn();
                    return;
                }
            }

            // The game server's update tags go first, so the reply's callback finds the stores DIRTY.
            if (recvMsg.message is ResponseGameHead)
            {
                ResponseGameHead gameHead = (ResponseGameHead)recvMsg.message;
                foreach (int updateTag in gameHead.updateTagList)
                {
                    // Each tag is queued with the response's errorCode, once per list entry.
                    AutoDataUpdateHelper.getInstance().addAutoUpdateEvent(gameHead.errorCode, updateTag);
                }
            }

            if (m.responseCallback != null)
            {
                m.responseCallback(recvMsg);
            }
        }
    }

    /// <summary>
    /// A silent request, or one whose message is not to be retried, goes straight to its fail
    /// callback; any other asks the player to retry or cancel.
    /// </summary>
    private void onMsgSendFail(JRCom_Message sendMsg)
    {
        SendMessageArgs sm = null;
        if (!m_SendMessages.TryGetValue(sendMsg.head.firstTransaction, out sm))
        {
            return;
        }
        // Attributes are read with inheritance, and only the first one found is checked.
        // AliPayReq, with autoRetry false, skips the dialog.
        object[] attribs = sm.request.GetType().GetCustomAttributes(typeof(JRCom_MessageAttribute), true);
        if (sm.request.slient || (attribs.Length > 0 && !((JRCom_MessageAttribute)attribs[0]).autoRetry))
        {
            // Goes through onCancelClicked, so the entry is removed and the fail callback runs
            // just as when the player cancels.
            onCancelClicked(sendMsg);
            return;
        }

        DialogBtnDefine retry = new DialogBtnDefine();
        retry.BtnText = StringInfo.getString(StringInfo.STR_RETRY);
        retry.ClickBtnListener = gameObject;
        retry.ClickFuncName = "onRetryClicked";
        // Both buttons carry the failed message, so their handlers can find the filed request by
        // its firstTransaction.
        retry.obj = sendMsg;
        DialogBtnDefine cancel = new DialogBtnDefine();
        cancel.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
        cancel.ClickBtnListener = gameObject;
        cancel.ClickFuncName = "onCancelClicked";
        cancel.obj = sendMsg;
        DialogManager.showTwoBtnTextDialog(StringInfo.getString(StringInfo.STR_CONNECT_SERVER_FAILED), retry, cancel, cancel);
    }

    void onRetryClicked(object obj)
    {
        JRCom_Message m = (JRCom_Message)obj;

        SendMessageArgs sm = null;
        if (m_SendMessages.TryGetValue(m.head.firstTransaction, out sm))
        {
            m_SendMessages.Remove(m.head.firstTransaction);
            // Resends the same request object and callbacks under a new sequence number, because
            // the old entry is removed first.
            sendRequest(sm.servetTag, sm.messageCode, sm.request, sm.responseCallback, sm.sendFailCallback);
        }
    }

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

    void onReLoginClicked(object obj)
    {
        // Timed tasks are cleared before the scene change, so none of them runs in the login
        // scene.
        TimeTaskManager.getInstance().clearAllTask();
        CommonFunc.LoadNewLevel("LoginScene");
    }

    bool IsInherit(Type type, Type BaseType)
    {
        // Compares ancestors only, not the type itself, walking up recursively. Reaching
        // System.Object, whose BaseType is null, ends the walk with false.
        if (type.BaseType == null)
            return false;
        if (type.BaseType == BaseType)
            return true;
        return IsInherit(type.BaseType, BaseType);
    }
}
