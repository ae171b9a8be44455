/*
 * Keeps the client's friend state in one shared object: pages loaded so far, a friend count, the
 * friend entries, the last search result and a message list. Paging is tracked by counting. Each
 * AddFriend call counts one page and keeps only the entries flagged as friends, and IsNeedToUpdate
 * compares that count with the total set by SetTotalPage. Clear resets everything for a fresh
 * start.
 */
using System.Collections.Generic;


public class FriendData
{
    /// <summary>
    /// Only Friend exists; any other value falls to default branches that change nothing or return
    /// 0 or false.
    /// </summary>
    public enum FriendDataType {
        Friend = 0
    };

    private int m_myFriendUpdatePage;
    private int m_totalPage;
    private int m_friendNum;
    private List<UserInfo> m_userInfolist = new List<UserInfo>();
    private List<UserInfo> m_findFriendResult = new List<UserInfo>();
    private List<MessageInfo> m_messageList = new List<MessageInfo>();

    private static FriendData instance = null;
    public FriendData()
    {
    }

    public void AddFindFriendResult(List<UserInfo> userInfoList)
    {
        // Stores the caller's list by reference instead of copying it, so later changes to that
        // list show here.
        m_findFriendResult = userInfoList;
    }

    public List<UserInfo> GetFindFriendResultList()
    {
        return m_findFriendResult;
    }

    public void SetFriendNum(int num)
    {
        m_friendNum = num;
    }

    public int GetFriendNum()
    {
        return m_friendNum;
    }

    public void SetCurrentPage(FriendDataType type, int current)
    {
        switch (type)
        {
            case FriendDataType.Friend:
                m_myFriendUpdatePage = current;
                break;
            default:
                break;
        }

    }

    public void SetTotalPage(FriendDataType type, int totalPage)
    {
        switch (type)
        {
            case FriendDataType.Friend:
                m_totalPage = totalPage;
                break;
            default:
                break;
        }
    }

    public int getCurrentPage(FriendDataType type)
    {
        switch (type)
        {
            case FriendDataType.Friend:
                return m_myFriendUpdatePage;
            default:
                break;
        }

        return 0;
    }

    public bool IsNeedToUpdate(FriendDataType type)
    {
        switch (type)
        {
            case FriendDataType.Friend:
                return IsNeedToUpdate(m_totalPage, m_myFriendUpdatePage);
            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// Returns true when no total is known yet (0) or more pages remain. For example, total 3 with
    /// 2 loaded gives true, and 3 with 3 gives false.
    /// </summary>
    public bool IsNeedToUpdate(int totalPage, int updatePage)
    {
        if (totalPage == 0 || updatePage < totalPage)
        {
            return true;
        }

        return false;
    }

    public static FriendData getInstance()
    {
        if (instance == null)
        {
            instance = new FriendData();
        }

        return instance;
    }

    public void AddMessage(List<MessageInfo> msgList)
    {
        for (int i = 0; i < msgList.Count; i++)
        {
            m_messageList.Add(msgList[i]);
        }
    }

    /// <summary>
    /// idx must be inside the message list, or RemoveAt throws ArgumentOutOfRangeException.
    /// </summary>
    public void DelMessageByIdx(int idx)
    {
        m_messageList.RemoveAt(idx);
    }

    public void ClearMessage()
    {
        m_messageList.Clear();
    }

    /// <summary>
    /// Counts one more page even when no entry passes the isFriend check. It returns only the
    /// entries added, so the caller can show just the new rows.
    /// </summary>
    public List<UserInfo> AddFriend(List<UserInfo> userInfoList)
    {
        m_myFriendUpdatePage++;

        List<UserInfo> newUserInfoList = new List<UserInfo>();
        for (int i = 0; i < userInfoList.Count; i++)
        {
            UnityEngine.Debug.Log(userInfoList[i].isFriend);
            if (userInfoList[i].isFriend == 1) //1:true;0:false
            {
                m_userInfolist.Add(userInfoList[i]);
                newUserInfoList.Add(userInfoList[i]);

            }
        }
        return newUserInfoList;
    }

    /// <summary>
    /// The count rises for every item, but the entry is kept only when isFriend is 1, so
    /// GetFriendNum can exceed the list length.
    /// </summary>
    public void AddFriendItem(UserInfo userInfo)
    {
        m_friendNum++;
        if (userInfo.isFriend == 1) //1:true;0:false
        {
            m_userInfolist.Add(userInfo);
        }
    }

    public List<MessageInfo> GetMessageList()
    {
        return m_messageList;
    }

    public List<UserInfo> GetFriendList()
    {
        return m_userInfolist;
    }

    /// <summary>
    /// Types other than Friend remove nothing; the index must be inside the friend list.
    /// </summary>
    public void Del(FriendDataType type, int index)
    {
        switch (type)
        {
            case FriendDataType.Friend:
                m_userInfolist.RemoveAt(index);
                break;
        }
    }

    /// <summary>
    /// Clearing m_findFriendResult also empties the list last passed to AddFindFriendResult, since
    /// that list is held by reference.
    /// </summary>
    public void Clear()
    {
        m_myFriendUpdatePage = 0;
        m_totalPage = 0;

        m_userInfolist.Clear();
        m_friendNum = 0;
        m_messageList.Clear();
        m_findFriendResult.Clear();
    }
}
