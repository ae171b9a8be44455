/*
 * Shows the player's stored mails in a grid with a detail panel. While mail data is marked dirty,
 * Start shows a spinner and Update builds the list once it is not; otherwise the list is built at
 * once. Building trims storage to 30 mails, creates one grid item per mail tied to the menu group,
 * and marks the first mail read. Deleting asks for confirmation, removes the mail from storage,
 * the group and the grid, and reloads the list. Close tells the main menu to redraw its unread
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMailLayer : MonoBehaviour 
{
    public UIMailInfo           m_mailInfo;     // mail detail info n read/del button
    /// <summary>
    /// Set while Start waits for mail data to stop being dirty; Update clears it after building the
    /// list.
    /// </summary>
    private bool                m_isUpdating;
    /// <summary>
    /// Stored mails in grid order; the index of an item's grid child is its index here.
    /// </summary>
    private List<user_mail>     m_mailList;
    public MenuGroup            m_group;
    public UIGrid               m_grid;
    [HideInInspector][SerializeField]
    public MainMenuUI           m_MainMenuUI;   // Can be null, this is switch MainMenuSence

    // bottom title
    public UILabel m_sender;
    public UILabel m_mailTitle;
    public UILabel m_totalMailCount;
    public UILabel m_unreadMailCount;

    // current mail
    private int m_hilightIdx = -1;

    // window close button onclick handle here
    private void Close(GameObject item) {
        LayerManager.removeLayer(this.gameObject);
        // Null when the layer was opened outside the main menu, so the callback is skipped.
        if (m_MainMenuUI != null) {
            m_MainMenuUI.MailClose();
        }
        Object.Destroy(this.gameObject);
    }
    //设置当前邮件
    private void SetMailInfo(int idx) {
        // An empty list shows the blank panel and leaves the highlight index unchanged.
        if (m_mailList.Count > 0) {
            m_hilightIdx = idx;
            int playerId = (UserData.getInstance().getPlayerInfo().playerInfoId);
            int unReadCount = PersistenceUserData.getInstance().getUnreadMailCount(playerId);
            // The unread count is read again from storage each time, so it includes mails just
            // marked read.
            m_mailInfo.SetMailInfo("" + m_mailList.Count, "" + unReadCount, m_mailList[idx]);
        }else {
            m_mailInfo.ShowBlankMailInfo();
        }
    }

    private void InitMailList(int nHilight) {
        int playerId = UserData.getInstance().getPlayerInfo().playerInfoId;
        // With more than 30 stored mails the excess is deleted first, so 35 stored mails delete 5.
        // The list is then fetched again and holds at most 30.
        if (PersistenceUserData.getInstance().getMailListByPlayerId(playerId).Count > 30) {
            PersistenceUserData.getInstance().deleteExcessMailByPlayerId(PersistenceUserData.getInstance().getMailListByPlayerId(playerId).Count - 30, playerId);
        }
        m_mailList = PersistenceUserData.getInstance().getMailListByPlayerId(playerId);
        for (int i = 0; i < Mathf.Min(m_mailList.Count, 30); ++i) {
            GameObject menuItem = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/MailLayer/MailItem", m_grid.transform, new Vector3(0, 0, -1));
            UIMailItem item = menuItem.GetComponent<UIMailItem>();
            // set hilight idx read
            if (i == nHilight) {
                PersistenceUserData.getInstance().setMailRead(m_mailList[i].mail_id);
                m_mailList[i].read = 1;
            }
       
            // bind group item
            MenuGroupItem groupItem = menuItem.GetComponent<MenuGroupItem>();
            groupItem.m_menuGroup = m_group;
            groupItem.m_index = i;
            m_group.m_MenuGroup.Add(menuItem);

            item.SetMailItem(m_mailList[i].read, m_mailList[i].title, m_mailList[i].sendTime);
            string name = "item" + (i);
            menuItem.name = name;
            // bind del button's delMessageTarget
            item.m_delMessageTarget.target = this.gameObject;
        }
        //重置所有内容，只发生在初始化的地方
        m_grid.repositionNow = true;
    }

    private void RealStart() {
        InitMailList(0);
        SetMailInfo(0);
    }

    private void Start() {
        LayerManager.getInstance().addLayer(this.gameObject);
        m_sender.text = StringInfo.getString(StringInfo.STR_MAIL_SENDER);
        m_mailTitle.text = StringInfo.getString(StringInfo.STR_MAIL_TITLE);
        m_totalMailCount.text = StringInfo.getString(StringInfo.STR_TOTAL_MAIL_CNT);
        m_unreadMailCount.text = StringInfo.getString(StringInfo.STR_UNREAD_MAIL_CNT);

        if (MailData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY) {    
            Waiting.ShowWaiting();
            m_isUpdating = true;
        } else {
            RealStart();
        }
    }

    private void Update() {
        // Builds the list once, on the first frame the data is no longer dirty.
        if (m_isUpdating && MailData.getInstance().getDataStat() != DataConfig.DATA_STATE.DIRTY) {
            Waiting.HideWaiting();
            RealStart();
            m_isUpdating = false;
        }
    }

    private int GetMailIdxByGameObject(GameObject item) {
        for (int i = 0; i < m_grid.transform.GetChildCount(); ++i) {
            if (m_grid.transform.GetChild(i).gameObject == item) {
                return i;
            }
        }
        return -1;
    }

    private void OnMailClick(int selectIdx) {
        // Only unread mails are marked read in storage and redrawn.
        if (m_mailList[selectIdx].read == 0) {
            PersistenceUserData.getInstance().setMailRead(m_mailList[selectIdx].mail_id);
            GameObject item = m_grid.transform.GetChild(selectIdx).gameObject;       
            UIMailItem mailItem = item.GetComponent<UIMailItem>();
            mailItem.ChangeToRead();
        }

        SetMailInfo(selectIdx);
    }

    private void I_DelMail(object ob) {
        GameObject item = (GameObject)ob;
        // The button's parent is the mail item, and its grid position gives the list index.
        int delIdx = GetMailIdxByGameObject(item.transform.parent.gameObject);

        if (delIdx == -1) {
           return;
        }

        PersistenceUserData.getInstance().deleteMail(m_mailList[delIdx].mail_id);

        m_group.DelItem(delIdx);

        int playerId = (UserData.getInstance().getPlayerInfo().playerInfoId);
        m_mailList = PersistenceUserData.getInstance().getMailListByPlayerId(playerId);

        // empty mail
        if (m_mailList.Count == 0) {
            m_hilightIdx = -1;
            m_mailInfo.ShowBlankMailInfo();
		} else {
            // The highlight follows whatever item the group now reports as selected.
            m_hilightIdx = m_group.GetSelectItem();
        }

        if (m_hilightIdx != -1) {
            SetMailInfo(m_hilightIdx);
        }

        //万恶的grid无法及时reset 5小时的痛苦。。
        Object.DestroyImmediate(item.transform.parent.gameObject);
        // The item is destroyed immediately rather than at the end of the frame, so the grid
        // repositions without the deleted child.
        m_grid.repositionNow = true;
    }

    private void DelMail(GameObject item) {
        DialogBtnDefine btn1 = new DialogBtnDefine();
        btn1.BtnText = StringInfo.getString(StringInfo.STR_OK);
        // Confirming calls I_DelMail on this object with the delete button as its argument; cancel
        // only closes the dialog.
        btn1.ClickBtnListener = this.gameObject;
        btn1.ClickFuncName = "I_DelMail";
        btn1.closeDialog = true;
        btn1.obj = item;

        DialogBtnDefine btn2 = new DialogBtnDefine();
        btn2.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
        btn2.closeDialog = true;

        DialogManager.showTwoBtnTextCommonDialog(StringInfo.getString(StringInfo.STR_DEL_MAIL), btn1, btn2);
    }
}
