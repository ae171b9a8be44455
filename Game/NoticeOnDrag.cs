/*
 * Drags the notice strip horizontally and, on release, snaps it to a 600-unit page with a
 * half-second iTween move, clamped to the first and last notice.
 */
using UnityEngine;
using System.Collections;

public class NoticeOnDrag : MonoBehaviour 
{
	public NoticeLayer m_layer;
	public Vector3 newLocal = new Vector3( 0 , 0 , 0 ); 

	void OnPress(bool isPress)
	{
		if(!isPress && m_layer.m_noticeList.Count != 0)
		{
			// Truncates toward zero to a page boundary, then steps one page toward the position
			// when it is 300 or more away. For example, x = -1000 gives -600, which is 400 away,
			// so the result is -1200.
			newLocal = new Vector3( ((int)(m_layer.m_noticeParent.localPosition.x / 600)) * 600 , 0 , 0);
			if( Mathf.Abs( m_layer.m_noticeParent.localPosition.x - newLocal.x) >= 300 )
			{	
				if( m_layer.m_noticeParent.localPosition.x >= newLocal.x)
				{
					newLocal = new Vector3 ( newLocal.x + 600 , 0, 0);
				}
				else
				{
					newLocal = new Vector3 ( newLocal.x - 600 , 0 , 0);
				}
			}
			// Positions beyond either end snap to that end's page instead.
			if ( m_layer.m_noticeParent.localPosition.x > 0 )
			{
				newLocal = new Vector3 (0 , 0 , 0);
			}
			if ( m_layer.m_noticeParent.localPosition.x < -( ( m_layer.m_noticeList.Count - 1 ) * 600 ) )
			{
				newLocal =  new Vector3( -( ( m_layer.m_noticeList.Count - 1 ) * 600 ) , 0 , 0 );
			}
			Hashtable ht = new Hashtable ();
			ht.Add ("position", newLocal);
			ht.Add ("time", 0.5f);
			ht.Add ("islocal", true);
			iTween.MoveTo (m_layer.m_noticeParent.gameObject, ht);
		}
	}
	void OnDrag(Vector2 delta)
	{
		if ( m_layer.m_noticeList.Count != 0 )
		{
			m_layer.m_noticeParent.localPosition = new Vector3(( m_layer.m_noticeParent.localPosition.x + delta.x ), 0 , 0);
		}
	}

}
