/*
 * Shows a horizontal strip of notices, each 600 units wide, with up to twelve page dots in m_group
 * and a background sprite taken from the visible notice. Start registers the layer, loads the
 * notices, and builds the strip; when no notice is flagged to pop up, all are first marked as not
 * popping up. It then trims the dots. After that, Update derives the selected dot and background
 * from the strip position every frame, while NoticeOnDrag moves that position and snaps it to a
 * page.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoticeLayer : MonoBehaviour {

	//记得一定要在 unity 编辑器里面拖好这个关联
	public MenuGroup m_group;
	public List<notice> m_noticeList;
	public UISprite m_innerBg ;
	public Transform  m_noticeParent;
	public NoticeOnDrag noticeOnDrag;
	/// <summary>
	/// Spacing between dots, used to recentre the dots that remain.
	/// </summary>
	private int sep = 42;		//间隔

	/// <summary>
	/// Rebuilds every notice item at x = i * 600 whatever idx is. idx only chooses between the full
	/// list and the placeholder, so an empty list, or an idx past the end, shows the no-notice
	/// text.
	/// </summary>
	void SetNoticeInfo(int idx)
	{
		CommonFunc.DestroyAllChild (m_noticeParent);
		if (m_noticeList.Count > idx) 
		{
			for (int i = 0; i < m_noticeList.Count; i++) 
			{
				Vector3 newPosition = new Vector3(i * 600, 0, 0);
				GameObject gameObject = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/NoticeLayer/NoticeItem", m_noticeParent, newPosition);
				NoticeInfo noticeInfo =  gameObject.GetComponent<NoticeInfo>();
				noticeInfo.SetNoticeInfo(m_noticeList [i].title , m_noticeList[i].content);
			}
		}
		else  
		{
			Vector3 newPosition = new Vector3(0, 0, 0);
			GameObject gameObject = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/NoticeLayer/NoticeItem", m_noticeParent, newPosition);
			NoticeInfo noticeInfo =  gameObject.GetComponent<NoticeInfo>();
			noticeInfo.SetNoticeInfo(StringInfo.getString(StringInfo.STR_NO_NOTICE_TITLE) , StringInfo.getString(StringInfo.STR_NO_NOTICE_DES));
		}
	}

	void Close (GameObject item) //item 是点击按钮上传出来的，不需要可以不写
	{

		LayerManager.removeLayer (gameObject);
		Object.Destroy(gameObject);
	}

	//全部置为不弹出
	void SetAllItemToNotPopup()
	{
        PersistenceUserData.getInstance().setNoticeNotPopup();
	}

	//从账号中抓取公告列表
	void GetNoticeList()
	{
		m_noticeList = PersistenceUserData.getInstance ().getNoticeList ();
		for (int i = 0; i < m_noticeList.Count ; i++)
		{
			if (m_noticeList [i].popup == 1)
			{
				m_group.SetNewSelectItem(i);
				SetNoticeInfo (i);
				DesideDot();
				return;
			}
		}
		SetAllItemToNotPopup ();
		DesideDot ();
		SetNoticeInfo (0);
	}
	
	// Use this for initialization
	void Start () 
	{	
		LayerManager.getInstance ().addLayer (gameObject);
		GetNoticeList ();
		SetInnerBg (0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Past either end, the first or last dot is selected. SetInnerBg(0) is outside 1..Count,
		// so it falls through to Notice_Image_1.
		if (m_noticeParent.localPosition.x > 0)
		{
			m_group.SetNewSelectItem ( 0 );
			SetInnerBg ( 0 );
		}
		else if (m_noticeParent.localPosition.x < -(m_noticeList.Count - 1) * 600)
		{
			m_group.SetNewSelectItem( m_noticeList.Count - 1 );
			SetInnerBg (m_noticeList.Count);
		}
		else
		{
			// The dot is |(int)((x - 300) / 600)|, truncated toward zero: x = -900 gives 2 and x =
			// -700 gives 1. The background uses one more because SetInnerBg takes a 1-based id.
			m_group.SetNewSelectItem( Mathf.Abs( ((int)(( m_noticeParent.localPosition.x - 300) / 600)) ) );
			SetInnerBg(Mathf.Abs((int)(( m_noticeParent.localPosition.x - 300) / 600) - 1));
		}

	}
	public void NextNotice()
	{
		// Update recomputes the selected dot from m_noticeParent's position every frame, and this
		// method does not move it.
		int id = m_group.GetSelectItem();
		if ( id < m_noticeList.Count - 1)
		{
			SetNoticeInfo (id + 1);
			m_group.SetNewSelectItem( id + 1 );
			SetInnerBg (id + 1);
		}
	}


	void DesideDot()
	{
		// Assumes m_MenuGroup starts with twelve entries. With 2 to 11 notices, the surplus dots
		// are hidden and removed, and the rest shift right by sep / 2 per missing dot, so 5
		// notices shift them 21 * 7 = 147 units. Zero or one notice hides and drops all twelve.
		if ( m_noticeList.Count > 1 && m_noticeList.Count < 12 )
		{	
			for(int i = m_noticeList.Count ; i < 12; i++)
			{
				m_group.m_MenuGroup[i].SetActiveRecursively(false);
			}
			// Removing from the top down keeps lower indices valid while the list shrinks.
			for(int i = 11 ; i >= m_noticeList.Count; i--)
			{
				m_group.m_MenuGroup.RemoveAt(i);
			} 
			int xdelta  = sep / 2 * (12 - m_noticeList.Count) ;
			for(int i = 0 ; i < m_group.m_MenuGroup.Count; i++)
			{
				m_group.m_MenuGroup[i].transform.localPosition  = new Vector3 ( m_group.m_MenuGroup[i].transform.localPosition.x + xdelta , m_group.m_MenuGroup[i].transform.localPosition.y , m_group.m_MenuGroup[i].transform.localPosition.z);
			}

		}
		else if(m_noticeList.Count == 1 || m_noticeList.Count == 0)
		{
			for ( int i = 0 ; i < 12; i++)
			{
				m_group.m_MenuGroup[i].SetActiveRecursively(false);
			}
			m_group.m_MenuGroup.Clear();
		}
	}



	public void PreNotice()
	{
		int id = m_group.GetSelectItem();

		if ( id > 0 )
		{
			SetNoticeInfo (id - 1);
			m_group.SetNewSelectItem( id - 1 );
			SetInnerBg (id - 1);
		}
	}

	/// <summary>
	/// id is 1-based: ids 1..Count are replaced by that notice's backgroundImgId, and any result
	/// outside 1..7 falls back to Notice_Image_1.
	/// </summary>
	void SetInnerBg(int id)
	{

		if (id >= 1 && id <= m_noticeList.Count)
		{
			id = m_noticeList [id - 1].backgroundImgId;
		}
		if (id >= 1 && id <= 7)
		{
			m_innerBg.spriteName = "Notice_Image_" + id;
		}
		else
		{
			m_innerBg.spriteName = "Notice_Image_1";
		}
	}

}
