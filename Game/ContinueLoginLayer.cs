/*
 * Runs the consecutive-login reward panel. Start registers the layer, hides all children and
 * requests login reward info. If the reply enables an award, the children are shown and one
 * ContinueLoginAwardNode is built per award; otherwise the layer closes. A node's button reaches
 * GetAward through SendMessage by name, and a successful claim applies the balances, closes the
 * layer and shows a toast.
 */
using UnityEngine;
using TaltaNex.Communion;

public class ContinueLoginLayer : MonoBehaviour 
{
    public GameObject mContinueLoginAwardNodePrefab;
    public ContinueLoginInfo mContinueLoginInfo;
    [HideInInspector]
    [SerializeField]
    public MainMenuSceneManager SceneManager;
    public UILabel m_tip;
        
    void Start()
    {    
        LayerManager.getInstance().addLayer(this.gameObject);
        m_tip.text = StringInfo.getString(StringInfo.STR_CONTINUE_LOGIN_TIP);
        // Children stay hidden until the reply decides whether anything is shown.
        HideAllItem();
        GetAwardList();
    }
    
    private 
    void HideAllItem()
    {
        for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActiveRecursively(false);
        }
    }
    
    void ShowAllItem()
    {
        for (int i = 0; i < gameObject.transform.GetChildCount(); i++) 
        {
            gameObject.transform.GetChild(i).gameObject.SetActiveRecursively(true);
        }
        SoundPlayer.getInstance().playSoundEffectById(70);
    }
    
    void GetAwardList()
    {
        GetContinueLoginReq req = new GetContinueLoginReq();
        req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        req.token = UserData.getInstance().getPlayerInfoToken();
        
        NetworkManager.getInstance().sendRequest(
                            NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetContinueLoginReq_Code, req,
                            new NetworkManager.ResponseDelegate(onNetworkResponse),
                            new NetworkManager.SendFailDelegate(onNetworkFail));
        Waiting.ShowWaiting();
    }
    
    void ShowAwardList(GetContinueLoginResp resp)
    {
        GameObject item = null;
        mContinueLoginInfo.m_loginDays.text = resp.loginDays.ToString();
        foreach(ContinueLoginAwardInfo info in resp.awardPrize)
        {
            // Each node is created at z = -5 under the content panel; UIGrid.Reposition after the
            // loop lays them all out.
            item = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/ContinueLoginLayer/ContinueLoginAwardNode",
                mContinueLoginInfo.m_goContentPanel.transform, new Vector3(0, 0, -5));
            ContinueLoginItem itemScript = item.GetComponent<ContinueLoginItem>();
            // The node gets the text "prize x num", its day and the login count, and from these it
            // decides whether to highlight itself.
            itemScript.init(info.prizeInfo.prizeName + " x" + info.prizeInfo.prizeNum, info.days, resp.loginDays);
            item.GetComponent<ContinueLoginAwardNode>().ContinueLoginPanel = this.gameObject;
        }
        mContinueLoginInfo.m_goContentPanel.GetComponent<UIGrid>().Reposition();
    }
    
    /// <summary>
    /// Called by name through SendMessage from ContinueLoginAwardNode, so renaming this method
    /// breaks the award button.
    /// </summary>
    void GetAward()
    {
        GetContinueLoginAwardReq req = new GetContinueLoginAwardReq();
        req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        req.token = UserData.getInstance().getPlayerInfoToken();
        
        NetworkManager.getInstance().sendRequest(
                            NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetContinueLoginAwardReq_Code, req,
                            new NetworkManager.ResponseDelegate(onNetworkResponse),
                            new NetworkManager.SendFailDelegate(onNetworkFail));
        Waiting.ShowWaiting();
    }
    
    void onNetworkResponse(JRCom_Message recvData)
    {
        // Hidden first, so any reply code clears the waiting indicator.
        Waiting.HideWaiting();
        switch(recvData.head.code)
        {
        case MessageCodeConfig.GetContinueLoginResp_Code:
            GetContinueLoginResp resp = (GetContinueLoginResp)(recvData.message);
            if (resp.errorCode == 0)
            {
                if (resp.enableAward == 1)
                {
                    // ShowAllItem runs before the nodes are built; a recursive activation
                    // afterward would switch back on get buttons that ContinueLoginItem.init hid,
                    // if they sit under these children.
                    ShowAllItem();
                    ShowAwardList(resp);
                }
                else
                {
                    // No award is available, so the layer closes without being shown.
                    Close();
                }
            }
            else
            {
                Close();
                Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
            } 
            break;
        case MessageCodeConfig.GetContinueLoginAwardResp_Code:
            GetContinueLoginAwardResp resp1 = (GetContinueLoginAwardResp)(recvData.message);
            if (resp1.errorCode == 0)
            {
                foreach(BalanceInfo balance in resp1.balanceInfo)
                {
                    CommonFunc.ChangeUserBalance(balance);
                }
                Close();
                Toast.showToast(StringInfo.getString(StringInfo.STR_GET_AWARD_SUC), ToastConfig.ToastShowLength.longLen);
            }
            else
            {
                // A failed claim only shows the message, and the layer stays open with its award
                // button.
                Toast.showToast(resp1.errorMessage, ToastConfig.ToastShowLength.longLen);
            }
            break;
        }
    }
    
    void onNetworkFail(JRCom_Message sendData)
    {
        Waiting.HideWaiting();
    }
    
    /// <summary>
    /// This class unregisters only here, since it has no OnDestroy; the scene manager is then told
    /// and the object destroyed.
    /// </summary>
    private void Close()
    {
        LayerManager.removeLayer(gameObject);
        SceneManager.ContinueLoginClose();
        Destroy(this.gameObject);
    }
}
