/*
 * Drives a four-tab friends screen: tab 0 lists friends, 1 shows search results, 2 shows
 * recommended users and 3 shows messages, and mParent holds each tab's node container in that
 * order. Each action builds a request with the current zone, player id and token, sends it through
 * NetworkManager with onNetworkResponse and onNetworkFail as callbacks, and shows the waiting
 * indicator. The response handler dispatches on the message code, updates FriendData and builds or
 * trims the node lists. Node clicks call back with their row index, stored in m_currentIdx (and
 * isAcceptFriend for invitations) so the later response knows which row to remove. Start registers
 * the layer and requests message notifications before the friend list is first shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TaltaNex.Communion;




public class FriendLayer : MonoBehaviour {	
	/// <summary>
	/// Node containers indexed by tab number: 0 friends, 1 search results, 2 recommended users, 3
	/// messages. PanelReturnToOldPosition expects each container's parent to carry the
	/// UIDraggablePanel.
	/// </summary>
	public Transform[] mParent;
	public MyFriendInfo m_myFriendInfo;
	public FindFriendInfo m_findFriendInfo;
	public MayKnowInfo m_mayKnowInfo;
	public FriendMessageInfo m_messageInfo;
	
	/// <summary>
	/// Tab selector; GetSelectItem gives the current tab index, which several response branches
	/// check before touching the UI.
	/// </summary>
	public MenuGroup m_group;
	
	public enum ADD_BUDDY_FROM{MSG,FIND};
	
	/// <summary>
	/// Buddy message notifications from the last successful notification response; IsHaveNews scans
	/// it when friend nodes are built.
	/// </summary>
	private List<MessageNotify> m_notifyList=new List<MessageNotify>();
	/// <summary>
	/// Message list taken from FriendData in ShowMessageList; CreateMessageList and
	/// ReflashMessageList read node contents from it by row index.
	/// </summary>
	private List<MessageInfo > m_buddyMsgList;
	/// <summary>
	/// Row index of the pending delete, accept or reject. The click handler sets it and the
	/// matching response reads it, so it must still hold that row when the response arrives.
	/// </summary>
	private int m_currentIdx=-1;
	/// <summary>
	/// Last recommended users received; OnAddFriendClick maps a may-know row index into it, and
	/// ShowRecommandList reuses it instead of refetching while it is non-empty.
	/// </summary>
	private List<UserInfo> m_recommandBuddyList;
	/// <summary>
	/// Decides, for the AcceptBuddy response, whether the user is added to FriendData and which
	/// toast is shown.
	/// </summary>
	private bool isAcceptFriend;
	
	private void Close()
	{
		// Reverses the addLayer call made in Start before the GameObject is destroyed.
		LayerManager.removeLayer(gameObject);
		Destroy (this.gameObject);
	}
	
	void Start () {		
		LayerManager.getInstance().addLayer(this.gameObject);
		
		// The friend tab is not drawn here; it is shown once this notification request answers or
		// fails, so that friend nodes can be flagged with news.
		GetBuddyMsg();
	}
	
	private void GetBuddyMsg()
	{
		GetBuddyMsgNotifyReq getBuddyMsgNotifyReq = new GetBuddyMsgNotifyReq();		
		getBuddyMsgNotifyReq.gameId = 2;		
		getBuddyMsgNotifyReq.appId = Globe.APPID;		
		getBuddyMsgNotifyReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;		
		// This request sends getJoyToken, while the other requests in this class send
		// getPlayerInfoToken.
		getBuddyMsgNotifyReq.token = UserData.getInstance().getJoyToken();		
		getBuddyMsgNotifyReq.zoneId = UserData.getInstance().getCurrectZoneId();		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetBuddyMsgNotifyReq_Code, getBuddyMsgNotifyReq, 
			onNetworkResponse, onNetworkFail);
		Waiting.ShowWaiting();
	}
	
	private void OnSearchClick(GameObject item)
	{
		// The first UIInput found under this layer serves as the search box.
		UIInput uiInput=gameObject.GetComponentInChildren<UIInput>();
		
		// Old results and their menu entries are cleared before sending, so the response builds
		// the result list from empty.
		m_findFriendInfo.gameObject.GetComponent<MenuGroup>().m_MenuGroup.Clear();
		CommonFunc.DestroyAllChild(mParent[1]);
		PanelReturnToOldPosition();
	
		SearchUser(uiInput.text);
		
	}
	
	public  void SearchUser(string keyword){
		SearchUserReq searchUserReq = new SearchUserReq();
		searchUserReq.gameId = 2;
		searchUserReq.zoneId=UserData.getInstance().getCurrectZoneId();
		searchUserReq.appId = Globe.APPID;
		searchUserReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;				
		searchUserReq.token = UserData.getInstance().getPlayerInfoToken();		
		searchUserReq.keyword = keyword;
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.SearchUserReq_Code, searchUserReq, 
			onNetworkResponse, onNetworkFail);		
		Waiting.ShowWaiting();
	}
	
	public  void DelBuddy(int dstUserId)
	{		
		DelBuddyReq delBuddyReq = new DelBuddyReq();		
		delBuddyReq.gameId = 2;		
		delBuddyReq.zoneId=UserData.getInstance().getCurrectZoneId();		
		delBuddyReq.appId = Globe.APPID;		
		delBuddyReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;		
		delBuddyReq.token = UserData.getInstance().getPlayerInfoToken();		
		delBuddyReq.dstUserId = dstUserId;			
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.DelBuddyReq_Code, delBuddyReq, 
			onNetworkResponse, onNetworkFail);		
		Waiting.ShowWaiting();
	}
	
	public void OnDeleteClick(int index)
	{
		List<UserInfo> userInfoList=FriendData.getInstance().GetFriendList();
		DelBuddy(userInfoList[index].UserId);
		m_currentIdx=index;
	}
	
	
	public  void GetBuddyList(int currentPage)
	{	
		GetBuddyListReq getBuddyListReq = new GetBuddyListReq();		
		getBuddyListReq.gameId = 2;		
		getBuddyListReq.zoneId=UserData.getInstance().getCurrectZoneId();		
		getBuddyListReq.appId = Globe.APPID;		
		getBuddyListReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;		
		getBuddyListReq.token = UserData.getInstance().getPlayerInfoToken();		
		// pageNo is sent as a byte, so a page number above 255 wraps, for example page 256 is sent
		// as 0; with pageSize 1 each page carries one friend.
		getBuddyListReq.pageNo = (byte)currentPage;
		getBuddyListReq.pageSize = 1;
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetBuddyListReq_Code, getBuddyListReq, 
							onNetworkResponse, onNetworkFail);	
		// The waiting indicator is shown only for the first page, so the pages fetched one after
		// another by the response handler do not raise it again.
		if(currentPage==0)
			Waiting.ShowWaiting();	
	}
	
	private void ShowFriendList()
	{
		List<UserInfo> m_UserInfoList;	
		m_UserInfoList = FriendData.getInstance().GetFriendList();		
		// With no cached friends, page 0 is requested and the response builds the nodes.
		if(m_UserInfoList.Count==0)
		{
			GetBuddyList(0);
			
		}	
		else
		{
			
			// Existing nodes mean the list was built earlier, so only the menu state and scroll
			// position are reset; otherwise nodes are created from the cached list.
			if(mParent[0].GetChildCount()!=0)
			{	
				
				ReflashList();
			}
			else
			{
				
				refreshFriendList(m_UserInfoList);
			}
			// Paging continues from the stored page when FriendData reports that the friend list
			// still needs updating.
			if(FriendData.getInstance().IsNeedToUpdate(FriendData.FriendDataType.Friend))
			{
				GetBuddyList(FriendData.getInstance().getCurrentPage(FriendData.FriendDataType.Friend));		
			}
		}
	}
	
	private void PanelReturnToOldPosition()
	{
		UIDraggablePanel uiDraggablePanel;
		// The draggable panel sits on the parent of the selected tab's container, and
		// ResetPosition scrolls it back to its start.
		uiDraggablePanel=mParent[m_group.GetSelectItem()].parent.gameObject.GetComponent<UIDraggablePanel>();
		uiDraggablePanel.ResetPosition();
	}
	
	private void ReflashList()
	{
		// Resets the MenuGroup of whichever tab is selected, then scrolls that tab back to its
		// start.
		int idx=m_group.GetSelectItem();
		if(idx==1)
		{
			m_findFriendInfo.gameObject.GetComponent<MenuGroup>().Reset();
		}	
		else if(idx==3)
		{
			m_messageInfo.gameObject.GetComponent<MenuGroup>().Reset();				
		}
		else if(idx==2)
		{
			m_mayKnowInfo.gameObject.GetComponent<MenuGroup>().Reset();
		}
		else if(idx==0)
		{
			m_myFriendInfo.gameObject.GetComponent<MenuGroup>().Reset();
		}
		
		PanelReturnToOldPosition();
	}
	
	private void CreateFindFriendList(List<UserInfo> findFrindList)
	{
		// The header count shows the size of this result batch.
		m_findFriendInfo.SetInfo(findFrindList.Count);
		
		MenuGroup menuGroup=m_findFriendInfo.gameObject.GetComponent<MenuGroup>();
		
		for(int i = 0 ; i < findFrindList.Count ; i ++)
		{
			// Each node receives its row index i, which it passes back on click; OnAddFriendClick
			// uses it to index FriendData's search results.
			GameObject obj=CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/FriendsLayer/FindFriendsNode",mParent[1],new Vector3(0,0,0));
			obj.GetComponent<MenuGroupItem>().m_menuGroup=menuGroup;
			obj.GetComponent<MenuGroupItem>().m_index=i;
			FindFriendListNode script=obj.GetComponent<FindFriendListNode>();
			script.m_friendLayer=this;
			Debug.Log(findFrindList[i].city+","+findFrindList[i].UserName+","+findFrindList[i].Level+","+findFrindList[i].PortraitId);
			script.SetInfo(findFrindList[i].city,findFrindList[i].UserName,"LV "+ findFrindList[i].Level,findFrindList[i].PortraitId);
			menuGroup.m_MenuGroup.Add(obj);	
		}
		// repositionNow makes the UIGrid lay out the new nodes on its next update.
		mParent[1].gameObject.GetComponent<UIGrid>().repositionNow=true;
	}
	
	
	private void ShowFindFriend()
	{
		
		List<UserInfo> findFriendResultList=FriendData.getInstance().GetFindFriendResultList();
		if(findFriendResultList.Count>0)
		{	
			ReflashList();
		}
	}
	
	/// <summary>
	/// A friend has news when any notification's dstUserId equals its user id; a notification for
	/// user 7 flags the node of friend 7. A null list counts as no news.
	/// </summary>
	private bool IsHaveNews(int userId)
	{
		if(m_notifyList == null)
			return false;
		foreach(MessageNotify curMsgInfo in m_notifyList)
		{
			if(curMsgInfo.dstUserId == userId)
				return true;
		}
		return false;
	}
	
	
	private void refreshFriendList(List<UserInfo> userInfoList) {
		// New nodes are appended after the existing ones, so their indices start at the current
		// child count: with 3 nodes present and 2 new users, the new nodes get indices 3 and 4.
		int sum=mParent[0].GetChildCount();
		
		for(int i =0 ; i < userInfoList.Count ; i++)
		{
			GameObject obj=CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/FriendsLayer/MyFriendsNode",mParent[0],new Vector3(0,0,0));
			obj.GetComponent<MenuGroupItem>().m_menuGroup=m_myFriendInfo.gameObject.GetComponent<MenuGroup>();
			obj.GetComponent<MenuGroupItem>().m_index=i+sum;
			FriendsListNode script=obj.GetComponent<FriendsListNode>();
			script.m_friendLayer=this;
			script.SetInfo(userInfoList[i].city,userInfoList[i].PortraitId,"LV "+userInfoList[i].Level,userInfoList[i].UserName,IsHaveNews(userInfoList[i].UserId));
			script.m_friendLayer=this;
			m_myFriendInfo.gameObject.GetComponent<MenuGroup>().m_MenuGroup.Add(obj);
		}
		mParent[0].gameObject.GetComponent<UIGrid>().repositionNow=true;
		
	}
	
	
	/// <summary>
	/// Runs after a successful delete: lowers the stored and displayed friend count by one, removes
	/// row m_currentIdx from the menu group and destroys its node. With 5 friends, deleting row 2
	/// leaves 4 and the grid closes the gap.
	/// </summary>
	private void DelAndRefreshFriendList()
	{	
		int num=FriendData.getInstance().GetFriendNum();		
		FriendData.getInstance().SetFriendNum(num-1);		
		m_myFriendInfo.SetFriendNum(num-1);
		m_myFriendInfo.GetComponent<MenuGroup>().DelItem(m_currentIdx);
		
		for(int i=0;i<mParent[0].GetChildCount();i++)
		{
			if(i==m_currentIdx)
			{
				// DestroyImmediate takes the node out at once; Destroy would leave it in the
				// hierarchy, and so in the grid layout, until the end of the frame.
				DestroyImmediate(mParent[0].GetChild(i).gameObject);
			}
		}
		
		UIGrid uiGrid=mParent[0].gameObject.GetComponent<UIGrid>();
		
		uiGrid.repositionNow=true;
	}
	
	
	private void onNetworkResponse(JRCom_Message recvData)
	{
		// Hidden once for every response; some branches below hide it again.
		Waiting.HideWaiting();
		
		if (recvData.head.code == MessageCodeConfig.DelBuddyResp_Code )
		{
			DelBuddyResp requestJoyId = (DelBuddyResp)recvData.message;
			if( requestJoyId.errorCode == 0)
			{
				// The entry is removed from FriendData first and then from the UI, both at the row
				// OnDeleteClick stored.
				FriendData.getInstance().Del(FriendData.FriendDataType.Friend,m_currentIdx);
				DelAndRefreshFriendList();
				
				Toast.showToast("删除好友成功",ToastConfig.ToastShowLength.longLen);
			}
			else
			{
				Toast.showToast(requestJoyId.errorMessage,ToastConfig.ToastShowLength.longLen);
			}
			
		}
		// 好友列表
		else if (recvData.head.code == MessageCodeConfig.GetBuddyListResp_Code )
		{
			GetBuddyListResp getBuddyListResp = (GetBuddyListResp)recvData.message;
			if( getBuddyListResp.errorCode == 0)
			{
				// Pages that arrive while another tab is selected are dropped, and paging stops at
				// that point.
				if(m_group.GetSelectItem()==0)
				{	
					Debug.Log (getBuddyListResp.totalUser+","+getBuddyListResp.friendMax+","+getBuddyListResp.userInfoList.Count);
					m_myFriendInfo.SetInfo(getBuddyListResp.totalUser,getBuddyListResp.friendMax);
					FriendData.getInstance().SetFriendNum(getBuddyListResp.totalUser);
					List<UserInfo> userInfoList;
					// AddFriend returns the users whose nodes refreshFriendList then appends.
					userInfoList=FriendData.getInstance().AddFriend(getBuddyListResp.userInfoList);
					FriendData.getInstance().SetCurrentPage(FriendData.FriendDataType.Friend,FriendData.getInstance().getCurrentPage(FriendData.FriendDataType.Friend));
					FriendData.getInstance().SetTotalPage(FriendData.FriendDataType.Friend,getBuddyListResp.totalPage);
					refreshFriendList(userInfoList);
					
					// Requests the next page while FriendData says the friend list is incomplete,
					// so pages arrive one per round trip until it is done.
					if(getBuddyListResp.totalPage > 0 && FriendData.getInstance().IsNeedToUpdate(FriendData.FriendDataType.Friend))
					{
						GetBuddyList(FriendData.getInstance().getCurrentPage(FriendData.FriendDataType.Friend));		
					}
				}	
			}
			else 
			{
				// A failed page only shows its error when no friends are cached.
				List<UserInfo> userInfoList=FriendData.getInstance().GetFriendList();
				if(userInfoList.Count==0)
				{
					Toast.showToast(getBuddyListResp.errorMessage,ToastConfig.ToastShowLength.longLen);	
				}
				else
				{
					
				}
			}
		}
		else if (recvData.head.code == MessageCodeConfig.GetBuddyMsgNotifyResp_Code )
		{
			GetBuddyMsgNotifyResp resp = (GetBuddyMsgNotifyResp)recvData.message;
			if(resp.errorCode==0)
			{
				// On error the previous notification list is kept; the friend tab is shown either
				// way.
				m_notifyList=resp.buddyMsgNotifyList;
			}
			ShowFriendList();
		}
		else if(recvData.head.code == MessageCodeConfig.GetSystemMsgResp_Code )
		{
			Waiting.HideWaiting();
			GetSystemMsgResp resp = (GetSystemMsgResp)recvData.message;
			if(resp.errorCode==0)
			{
				// Messages are stored in FriendData before nodes are built, because accept, reject
				// and add-friend clicks look them up there by row index.
				FriendData.getInstance().AddMessage(resp.buddyMsgList);
				CreateMessageList(resp.buddyMsgList);
			}
			else
			{
				Toast.showToast(resp.errorMessage,ToastConfig.ToastShowLength.longLen);
			}
			
		}
		else if (recvData.head.code == MessageCodeConfig.AcceptBuddyResp_Code )
		{	
			Waiting.HideWaiting();
		
			HandleInviteBuddyResp inviteBuddyResp = (HandleInviteBuddyResp)recvData.message;
			
			if( inviteBuddyResp.errorCode == 0)
			{
				// The handled message at m_currentIdx is removed from the menu group, from
				// FriendData and from the message container, keeping all three aligned by index.
				m_messageInfo.gameObject.GetComponent<MenuGroup>().DelItem(m_currentIdx);
				FriendData.getInstance().DelMessageByIdx(m_currentIdx);
				
				CommonFunc.DestroyByIdx(mParent[3],m_currentIdx);
				
				
				mParent[m_group.GetSelectItem()].gameObject.GetComponent<UIGrid>().repositionNow=true;
				
				// The unread label then shows the remaining count: 4 messages with one handled
				// shows 3.
				m_messageInfo.SetUnReadNum(""+FriendData.getInstance ().GetMessageList().Count);
				if(isAcceptFriend)
				{	
					FriendData.getInstance().AddFriendItem(inviteBuddyResp.userInfo);
					Toast.showToast("添加好友成功",ToastConfig.ToastShowLength.longLen);
				}
				else
				{
					Toast.showToast("拒绝好友成功",ToastConfig.ToastShowLength.longLen);
				}
			}
			else
			{
				Toast.showToast(inviteBuddyResp.errorMessage,ToastConfig.ToastShowLength.longLen);
			}

			
		}
		else if (recvData.head.code == MessageCodeConfig.InviteBuddyResp_Code )
		{
			Waiting.HideWaiting();
			InviteBuddyResp inviteBuddyResp = (InviteBuddyResp)recvData.message;
			if( inviteBuddyResp.errorCode == 0)
			{
				Toast.showToast("发送好友请求成功",ToastConfig.ToastShowLength.longLen);
			}
			else
			{
				Toast.showToast(inviteBuddyResp.errorMessage,ToastConfig.ToastShowLength.longLen);
			}
		}
		else if (recvData.head.code == MessageCodeConfig.SearchUserResp_Code )
		{
			Waiting.HideWaiting();
			
			SearchUserResp searchUserResp = (SearchUserResp)recvData.message;
			Debug.Log (searchUserResp.errorCode+",count="+searchUserResp.userInfoList.Count);
			if( searchUserResp.errorCode == 0)
			{
				// Results are stored in FriendData before nodes are built, since OnAddFriendClick
				// reads them back by row index.
				FriendData.getInstance().AddFindFriendResult(searchUserResp.userInfoList);
				CreateFindFriendList(searchUserResp.userInfoList);
			}
			else
			{
				Toast.showToast(searchUserResp.errorMessage,ToastConfig.ToastShowLength.longLen);
			}
		}
		else if (recvData.head.code == MessageCodeConfig.GetRecommandUserResp_Code)
		{
			Waiting.HideWaiting();
			GetRecommandUserResp resp = (GetRecommandUserResp)recvData.message;
			if(resp.errorCode == 0)
			{
				ShowRecommandBuddyList(resp.recommandBuddyInfoList);
			}
			else
			{
				Toast.showToast(resp.errorMessage,ToastConfig.ToastShowLength.longLen);
			}
		}
	}
	
	private void onNetworkFail(JRCom_Message sendData)
	{
		// The waiting indicator is hidden for every failed request; the branches below repeat it
		// per request code.
		Waiting.HideWaiting();
		if (sendData.head.code == MessageCodeConfig.GetBuddyMsgNotifyReq_Code)
		{
			Waiting.HideWaiting();
			// A failed notification request still shows the friend list, with no friend flagged as
			// having news.
			ShowFriendList();
		}
		else if( sendData.head.code==MessageCodeConfig.GetBuddyListReq_Code)
		{
			int num=FriendData.getInstance().getCurrentPage(FriendData.FriendDataType.Friend);
			if(num==0)
				Waiting.HideWaiting();
		}	
		else if(sendData.head.code==MessageCodeConfig.SearchUserReq_Code)
		{
			Waiting.HideWaiting();
		}
		else if(sendData.head.code==MessageCodeConfig.DelBuddyReq_Code)
		{
			Waiting.HideWaiting();
		}
		else if(sendData.head.code==MessageCodeConfig.GetRecommandUserReq_Code)
		{
			Waiting.HideWaiting();
		}
		else if(sendData.head.code==MessageCodeConfig.InviteBuddyReq_Code)
		{
			Waiting.HideWaiting();
		}
		else if(sendData.head.code==MessageCodeConfig.AcceptBuddyReq_Code)
		{
			Waiting.HideWaiting();
		}
		else if(sendData.head.code == MessageCodeConfig.GetSystemMsgReq_Code)
		{
			Waiting.HideWaiting();
		}
	}
	
	
	
	private void ShowRecommandBuddyList(List<UserInfo> buddyList)
	{
		// Cached so that add-friend clicks on this tab can map a row index to a user id.
		m_recommandBuddyList = buddyList;
		m_mayKnowInfo.SetInfo(m_recommandBuddyList.Count);
	
		for(int i = 0 ; i < buddyList.Count ; i ++)
		{
			GameObject obj=CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/FriendsLayer/MayKnowNode",mParent[2],new Vector3(0,0,0));
			obj.GetComponent<MenuGroupItem>().m_menuGroup=m_mayKnowInfo.gameObject.GetComponent<MenuGroup>();
			obj.GetComponent<MenuGroupItem>().m_index=i;
			MayKnowListNode mayKnowListNode=obj.GetComponent<MayKnowListNode>();
			mayKnowListNode.m_friendLayer=this;
			mayKnowListNode.SetInfo(buddyList[i].UserName,buddyList[i].city,"LV "+buddyList[i].Level,buddyList[i].PortraitId);
			m_mayKnowInfo.gameObject.GetComponent<MenuGroup>().m_MenuGroup.Add(obj);
		}
		// Reposition lays the grid out immediately, unlike the repositionNow flag the other lists
		// set.
		mParent[2].gameObject.GetComponent<UIGrid>().Reposition();
	}
	
	private void InviteBuddy(int dstUserId)
	{
		InviteBuddyReq inviteBuddyReq = new InviteBuddyReq();
		inviteBuddyReq.gameId = 2;
		inviteBuddyReq.zoneId=UserData.getInstance().getCurrectZoneId();
		inviteBuddyReq.appId = Globe.APPID;
		inviteBuddyReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;		
		inviteBuddyReq.token = UserData.getInstance().getPlayerInfoToken();
		inviteBuddyReq.dstUserId = dstUserId;
		Debug.Log (dstUserId);
		// Invitations are sent with an empty message.
		inviteBuddyReq.inviteMsg = "";
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.InviteBuddyReq_Code, inviteBuddyReq, 
			onNetworkResponse, onNetworkFail);	
		Waiting.ShowWaiting();
	}
	
	/// <summary>
	/// handle carries the decision: OnAcceptClick passes 0 and OnRejectClick passes 1; the answer
	/// arrives under AcceptBuddyResp_Code.
	/// </summary>
	public void AcceptBuddy(int dstUserId,byte addBuddy,int msgId)
	{
		HandleInviteBuddyReq handleInviteBuddyReq = new HandleInviteBuddyReq();
		handleInviteBuddyReq.gameId = 2;
		handleInviteBuddyReq.zoneId=UserData.getInstance().getCurrectZoneId();
		handleInviteBuddyReq.appId = Globe.APPID;
		handleInviteBuddyReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;		
		handleInviteBuddyReq.token = UserData.getInstance().getPlayerInfoToken();	
		handleInviteBuddyReq.dstUserId = dstUserId;
		handleInviteBuddyReq.handle = addBuddy;
		handleInviteBuddyReq.msgId = msgId;
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.AcceptBuddyReq_Code, handleInviteBuddyReq, 
			onNetworkResponse, onNetworkFail);
		Waiting.ShowWaiting();
	}
	
	public void OnAcceptClick(int index)
	{
		// Flag and index are set before sending, because the response handler reads both.
		isAcceptFriend=true;
		m_currentIdx=index;
		List<MessageInfo> msgInfoList=FriendData.getInstance().GetMessageList();
		AcceptBuddy(msgInfoList[index].DstUserId,0,msgInfoList[index].MsgId);

	}
	
	public void OnMessageClick(int idx)
	{
		if(m_group.GetSelectItem()==0)
		{
		}
		else if(m_group.GetSelectItem()==1)
		{
		}
		else if(m_group.GetSelectItem()==2)
		{
		}
		else if(m_group.GetSelectItem()==3)
		{
		}
	}
	
	public void OnSayHelloClick(int index)
	{
		if(m_group.GetSelectItem()==1)
		{
		}
		else if(m_group.GetSelectItem()==2)
		{
		}
	}
	

	public  void GetRecommandUser()
	{
		// Old recommendation nodes and menu entries are cleared before the request, so the
		// response rebuilds the tab from empty.
		CommonFunc.DestroyAllChild(mParent[2]);
		m_mayKnowInfo.gameObject.GetComponent<MenuGroup>().m_MenuGroup.Clear();
		GetRecommandUserReq getRecommandUserReq = new GetRecommandUserReq();	
		getRecommandUserReq.gameId = 2;
		getRecommandUserReq.zoneId=UserData.getInstance().getCurrectZoneId();
		getRecommandUserReq.appId = Globe.APPID;
		getRecommandUserReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;		
		getRecommandUserReq.token = UserData.getInstance().getPlayerInfoToken();		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetRecommandUserReq_Code, getRecommandUserReq, 
			onNetworkResponse, onNetworkFail);
		Waiting.ShowWaiting();
	}
	
	public void OnAddFriendClick(int index)
	{
		Debug.Log("OnAddFriendClick"+m_group.GetSelectItem());
		// The list that index refers to depends on the tab: messages use the sender's DstUserId,
		// search uses FriendData's results, may-know uses the cached recommendations; tab 0 sends
		// nothing.
		if(m_group.GetSelectItem()==3)
		{
			List<MessageInfo> msgInfoList=FriendData.getInstance().GetMessageList();
			InviteBuddy(msgInfoList[index].DstUserId);				
		}
		else if(m_group.GetSelectItem()==1)
		{
			List<UserInfo> userInfoList=FriendData.getInstance().GetFindFriendResultList();
			InviteBuddy(userInfoList[index].UserId);				
		}
		else if(m_group.GetSelectItem()==2)
		{
			InviteBuddy(m_recommandBuddyList[index].UserId);
		}
	}
	
	public void OnRejectClick(int index)
	{	
		// Flag and index are set before sending, because the response handler reads both.
		m_currentIdx=index;
		isAcceptFriend=false;
		List<MessageInfo> msgInfoList=FriendData.getInstance().GetMessageList();
		AcceptBuddy(msgInfoList[index].DstUserId,1,msgInfoList[index].MsgId);
	}	
	
	public  void GetSysMsg()
	{
		GetSystemMsgReq systemMessageReq = new GetSystemMsgReq();	
		systemMessageReq.gameId = 2;	
		systemMessageReq.zoneId=UserData.getInstance().getCurrectZoneId();	
		systemMessageReq.appId = Globe.APPID;		
		systemMessageReq.playerInfoId = UserData.getInstance().getPlayerInfo().playerInfoId;		
		systemMessageReq.token = UserData.getInstance().getPlayerInfoToken();	
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetSystemMsgReq_Code, systemMessageReq, 
			onNetworkResponse, onNetworkFail);
		Waiting.ShowWaiting();
	}
	
	
	private void ShowRecommandList()
	{
		// Recommendations are fetched again only when nothing is cached; a non-empty cache just
		// resets the tab's menu and scroll position.
		if(m_recommandBuddyList != null && m_recommandBuddyList.Count > 0)	
		{
			ReflashList();
		}
		else
			GetRecommandUser();
	}

	private void OnTabChange(int idx)
	{	
		// Maps a tab index to its show method; the indices match the order of mParent.
		Debug.Log("onTabChange"+idx);
		if(idx==0)
		{
			ShowFriendList();
		}
		else if(idx==1)
		{
			ShowFindFriend();	
		}
		else if(idx==2)
		{
			ShowRecommandList();
		}
		else if(idx==3)
		{
			ShowMessageList();
		}
	}
	
	private void ShowMessageList() 
	{	
		// Caches FriendData's messages in m_buddyMsgList, which node creation and refresh read by
		// index.
		m_buddyMsgList=FriendData.getInstance().GetMessageList();	
		// An empty cache triggers a fetch, and the response builds the nodes.
		if(m_buddyMsgList.Count==0)
		{
			GetSysMsg();
		}	
		else
		{
			// Existing nodes are kept and only their buttons are switched to match each message's
			// Type.
			if(mParent[3].GetChildCount()>0)
			{
				ReflashMessageList();
				ReflashList();
			}
			else
			{
				
				CreateMessageList(m_buddyMsgList);
			}		
		}
	}
	
	private void ReflashMessageList()	
	{
		// Uses the selected tab's container, mParent[3] when called from ShowMessageList. Child i
		// is paired with message i, so the container must not hold more children than
		// m_buddyMsgList has entries.
		Transform tf=mParent[m_group.GetSelectItem()];
		for(int i=0;i<tf.GetChildCount();i++)
		{
			MessageListNode script=tf.GetChild(i).gameObject.GetComponent<MessageListNode>();
			script.ReflashType(m_buddyMsgList[i].Type);			
			 	
		}
	}
	
	private void CreateMessageList(List<MessageInfo> msgList) 
	{
		// The unread label shows the size of msgList, but each node's content comes from
		// m_buddyMsgList at the same index, so that list must hold at least msgList.Count entries.
		m_messageInfo.SetUnReadNum(""+msgList.Count);
		
		for (int i = 0; i < msgList.Count; i++) {
			
			GameObject obj=CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/FriendsLayer/MessageNode",mParent[3],new Vector3(0,0,0));
			obj.GetComponent<MenuGroupItem>().m_menuGroup=m_messageInfo.gameObject.GetComponent<MenuGroup>();
			obj.GetComponent<MenuGroupItem>().m_index=i;
			MessageListNode mlNode=obj.GetComponent<MessageListNode>();
			mlNode.m_friendLayer=this;
			mlNode.SetNodeInfo(m_buddyMsgList[i].MsgContent, m_buddyMsgList[i].MsgTime,m_buddyMsgList[i].Level, 
				m_buddyMsgList[i].Avarta,m_buddyMsgList[i].Type);
			m_messageInfo.gameObject.GetComponent<MenuGroup>().m_MenuGroup.Add(obj);
		}
		mParent[3].gameObject.GetComponent<UIGrid>().repositionNow=true;
	} 
	
}
