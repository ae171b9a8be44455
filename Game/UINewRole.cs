/*
 * Runs the role creation screen. The player picks a gender, a portrait within that gender and a
 * nickname, then sends a create role request to the game server. The gender and portrait choices
 * are kept in m_gender and m_iconId and are read only when the request is built. A successful
 * reply stores the new player info, moves to the story and closes the screen. Closing it by hand
 * goes back to the server list.
 */
using UnityEngine;
using TaltaNex.Communion;

public class UINewRole : MonoBehaviour
{
    public UILabel m_beginGame;
    public UILabel mInputNickName;

    public UIInput UI_NickInput;
    public GameObject UI_Female;
    public GameObject UI_Male;
    [HideInInspector]
    [SerializeField]
    public LoginSceneManager SceneManager = null;
    
    private string m_nick = null;
    /// <summary>
    /// These defaults match SetGender(0), male with portrait 1, which is why Start hides the female
    /// group.
    /// </summary>
    private byte m_gender = 1;
    private short m_iconId = 1;
     
	// Use this for initialization
	void Start () 
	{
        m_beginGame.text = StringInfo.getString(StringInfo.STR_BEGIN_GAME);
        mInputNickName.text = StringInfo.getString(StringInfo.STR_INPUT_NICKNAME);
		LayerManager.getInstance().addLayer(gameObject);
		
        UI_Female.SetActiveRecursively(false);
	}
	
	void OnDestroy()
	{
		LayerManager.removeLayer(gameObject);
	}
	
    void OnCloseClicked(GameObject item)
    {
		SceneManager.showServerList();
		Destroy(gameObject);
    }

    /// <summary>
    /// Index 0 selects male (gender 1, first portrait 1) and any other index selects female (gender
    /// 2, first portrait 5). It shows that gender's portrait group and resets the group's selection
    /// to the first item, so the menu agrees with m_iconId.
    /// </summary>
    void SetGender(int index)
    {
        if (index == 0)
        {
            m_gender = 1;
            m_iconId = 1;
            UI_Female.SetActiveRecursively(false);
            UI_Male.SetActiveRecursively(true);
            MenuGroup menuGroup = UI_Male.GetComponent<MenuGroup>();
            menuGroup.m_oldSelectItem = 0;
            menuGroup.m_currentSelectItem = 0;
            menuGroup.MenuGroupRefresh();
        }
        else
        {
            m_gender = 2;
            m_iconId = 5;
            UI_Female.SetActiveRecursively(true);
            UI_Male.SetActiveRecursively(false);
            MenuGroup menuGroup = UI_Female.GetComponent<MenuGroup>();
            menuGroup.m_oldSelectItem = 0;
            menuGroup.m_currentSelectItem = 0;
            menuGroup.MenuGroupRefresh();
        }
    }

    void SetIcon(int index)
    {
        if (m_gender == 1)
        {
            // Male portraits start at id 1 and female ones at 5, so index 2 gives 3 for male and 7
            // for female.
            m_iconId = (short)(index + 1);
        }
        else
        {
            m_iconId = (short)(index + 5);
        }
    }

    private bool CheckNameLength(string name)
    {
        // Length comes from CommonFunc.GetTextLength rather than string.Length; names measuring 3
        // to 12 inclusive pass.
        int length = CommonFunc.GetTextLength(name);
        if (length > 12 || length < 3)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    private bool IfNameNotNull(string name)
    {
        if (name == string.Empty)
        {
            return false;
        }
        return true;
    }

    private void OnCreatRoleClick()
    {
        m_nick = UI_NickInput.text;
        // An empty name gets the input prompt and any other invalid one gets the invalid-name
        // message; in both cases nothing is sent.
        if (!IfNameNotNull(m_nick))
        {
            Toast.showToast(StringInfo.getString(StringInfo.STR_INPUT_NICKNAME), ToastConfig.ToastShowLength.minddleLen);
            return;
        }
        else if (!CheckNameLength(m_nick))
        {
            Toast.showToast(StringInfo.getString(StringInfo.STR_NICKNAME_INVALID), ToastConfig.ToastShowLength.minddleLen);
            return;
        }
        CreateRoleReq data = new CreateRoleReq();
        data.id = UserData.getInstance().getJoyId();
        data.token = UserData.getInstance().getJoyToken();
        data.zoneId = UserData.getInstance().getCurrectZoneId();
        data.nickname = m_nick;
        data.gender = m_gender;
        data.headIcon = m_iconId;
        data.gameId = 2;

        NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.CreateRoleReq_Code, data,
                      onNetworkResponse, onNetworkFail);
        Waiting.ShowWaiting();        
    }

    /// <summary>
    /// Every reply is read as a create role result; on error the screen stays open for another
    /// attempt.
    /// </summary>
    private void onNetworkResponse(JRCom_Message recvData)
    {
        Waiting.HideWaiting();
        CreateRoleResp resp = (CreateRoleResp)recvData.message;
        if (resp.errorCode == 0)
        {
            UserData.getInstance().setPlayerInfo(resp.playerInfo);
            SceneManager.showStory();
			GuideManager.getInstance().SetGuideId(resp.guide_id);
            Destroy(this.gameObject);
        }
        else
        {
            Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.minddleLen);
        }
    }

    private void onNetworkFail(JRCom_Message sendData)
    {
        Waiting.HideWaiting();
    }
}
