/*
 * Shows one shared waiting overlay, created from a prefab, placed on the top layer, with an
 * optional timeout. Update counts the elapsed time. On the first timeout it hides the panel and
 * opens a retry/cancel dialog; after a retry, a second timeout hides the overlay and shows a
 * network-error toast. All state is static, so every caller shares the one overlay.
 */
using UnityEngine;

public class Waiting : MonoBehaviour
{
    public float mSeconds = 0;
    private static GameObject mWaitingGo = null;

    static float mTotalDelta = 0;
    static int nRetryTimes = 0;
    static bool m_isShowDialog = false;
    void Start()
    {
    }
    public static void ShowWaiting()
    {
        // Every call restarts the timer, but an overlay that already exists keeps its earlier
        // timeout.
        mTotalDelta = 0;
        if (mWaitingGo == null)
        {
            mWaitingGo = CommonFunc.CreateGameObjectByPath("Prefab/Common/Waiting/Waiting", null, new Vector3(10000, 0, -20));
            
            // 将弹出框 添加到全局层
            LayerManager.getInstance().addTopLayer(mWaitingGo);

            Waiting m_waiting = mWaitingGo.GetComponent<Waiting>();

            // -1 means no timeout; Update returns early.
            m_waiting.mSeconds = -1;
        }
    }

    public static void ShowWaitingNeedTimeout(float timeout)
    {
        mTotalDelta = 0;
        if (mWaitingGo == null)
        {
            mWaitingGo = CommonFunc.CreateGameObjectByPath("Prefab/Common/Waiting/Waiting", null, new Vector3(10000, 0, -20));

            // 将弹出框 添加到全局层
            LayerManager.getInstance().addTopLayer(mWaitingGo);

            Waiting m_waiting = mWaitingGo.GetComponent<Waiting>();

            m_waiting.mSeconds = timeout;
        }
    }

    public static void HideWaiting()
    {
        if (mWaitingGo)
        {
            GameObject.Destroy(mWaitingGo);
            LayerManager.removeTopLayer(mWaitingGo);
            mWaitingGo = null;
        }
        // Clears the retry count, so the next overlay gets a dialog again.
        nRetryTimes = 0;
    }

    /// <summary>
    /// The overlay still exists here, so ShowWaiting only restarts the timer with the same timeout.
    /// The raised retry count makes the next timeout final.
    /// </summary>
    void DialogOk(string data)
    {
        m_isShowDialog = false;
        ShowUI();
        ShowWaiting();
        ++nRetryTimes;
    }

    void DialogCancel(string data)
    {
        m_isShowDialog = false;
        GameObject.Destroy(mWaitingGo);
        mWaitingGo = null;
    }
    void HideUI()
    {
        this.gameObject.transform.FindChild("Panel").gameObject.SetActiveRecursively(false);
    }
    void ShowUI()
    {
        this.gameObject.transform.FindChild("Panel").gameObject.SetActiveRecursively(true);
    }
    // Update is called once per frame
    void Update()
    {

        // No time accumulates while the dialog is open.
        if (m_isShowDialog ) return;

        if (mSeconds == -1) return;
        

        if ( mTotalDelta > mSeconds )
        {
            if (nRetryTimes > 0)
            {
                HideWaiting();
                Toast.showToast(StringInfo.getString(StringInfo.STR_NET_ERR), ToastConfig.ToastShowLength.longLen);
            }
            else
            {
                m_isShowDialog = true;
                HideUI();
                
                // Taken off the top layer before the dialog opens; the object itself stays alive.
                LayerManager.removeTopLayer(gameObject);

                DialogBtnDefine retry = new DialogBtnDefine();
                retry.BtnText = StringInfo.getString(StringInfo.STR_RETRY);
                retry.ClickBtnListener = gameObject;
                retry.ClickFuncName = "DialogOk";
                DialogBtnDefine cancel = new DialogBtnDefine();
                cancel.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
                cancel.ClickBtnListener = gameObject;
                cancel.ClickFuncName = "DialogCancel";
                DialogManager.showTwoBtnTextDialog(StringInfo.getString(StringInfo.STR_NET_ERR), retry, cancel, cancel);
            }
        }
        else
        {
            mTotalDelta += Time.deltaTime;
        }

    }
}
