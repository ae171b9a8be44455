/*
 * Draws the guide's highlight frame over a target rectangle, shows a tip at one of four corners,
 * and passes taps on guide targets through to 3D objects. SetInfo parses the rect string, which
 * can also set the anchor side, then moves and scales the frame. It hides every tip and shows one,
 * chosen by an explicit direction or by the anchor side and the rect's signs. OnFinger raycasts
 * from the stored cameras at the pointer. When the hit carries GuideClickObject3, it ends the
 * guide if this was the last step, destroys the overlay and triggers the hit object's click.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuideStepLayer : MonoBehaviour {

	/// <summary>
	/// Assigned in SetInfo; OnFinger iterates it, so SetInfo must run before any finger event
	/// reaches this layer.
	/// </summary>
	private System.Collections.Generic.List<Camera> m_cameraList;

	public UISlicedSprite m_clickRect;
	/// <summary>
	/// Corner pairs as used by the Show methods: 1 is bottom-right, 2 top-right, 3 bottom-left and
	/// 4 top-left.
	/// </summary>
	public UISlicedSprite m_angle1;
	public UILabel tipContent1;
	public UISlicedSprite m_angle2;
	public UILabel tipContent2;
	public UISlicedSprite m_angle3;
	public UILabel tipContent3;
	public UISlicedSprite m_angle4;
	public UILabel tipContent4;
	public GameObject m_total;
	public UIAnchor	m_anchor;

	public void Start()
	{
        LayerManager.getInstance().addSpecialLayer(gameObject);
	}

	/// <summary>
	/// SetInfo calls this first so only one tip is visible when the layer is reused for a new step.
	/// </summary>
	public void DisableAllTip()
	{
		m_angle1.gameObject.SetActiveRecursively(false);
		tipContent1.gameObject.SetActiveRecursively(false);
		
		m_angle2.gameObject.SetActiveRecursively(false);
		tipContent2.gameObject.SetActiveRecursively(false);

		m_angle3.gameObject.SetActiveRecursively(false);
		tipContent3.gameObject.SetActiveRecursively(false);
		
		m_angle4.gameObject.SetActiveRecursively(false);
		tipContent4.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Example: a rect of width 200 and height 80 gives a local scale of (200, 80, z), with the
	/// sprite's current z kept.
	/// </summary>
	private void SetClickRect(Rect rect)
	{
		//把矩形框的大小设置一下
		m_clickRect.transform.localScale = new Vector3(rect.width, rect.height, m_clickRect.transform.localScale.z);
	}

	/// <summary>
	/// A null or empty tip leaves the corner hidden, as DisableAllTip left it.
	/// </summary>
	private void ShowTopLeft(string tipContent)
	{
		if(tipContent != null && tipContent != System.String.Empty)
		{
			m_angle4.gameObject.SetActiveRecursively(true);
            tipContent4.gameObject.SetActiveRecursively(true);
            tipContent4.text = tipContent;
		}
	}


	private void ShowTopRight(string tipContent)
	{
		if(tipContent != null && tipContent != System.String.Empty)
		{
			m_angle2.gameObject.SetActiveRecursively(true);
            tipContent2.gameObject.SetActiveRecursively(true);
            tipContent2.text = tipContent;
		}
	}


	private void ShowBottomRight(string tipContent)
	{
		if(tipContent != null && tipContent != System.String.Empty)
		{
			m_angle1.gameObject.SetActiveRecursively(true);
            tipContent1.gameObject.SetActiveRecursively(true);
            tipContent1.text = tipContent;
		}
	}


	private void ShowBottomLeft(string tipContent)
	{
		if(tipContent != null && tipContent != System.String.Empty)
		{
			m_angle3.gameObject.SetActiveRecursively(true);
            tipContent3.gameObject.SetActiveRecursively(true);
            tipContent3.text = tipContent;
		}
	}

	/// <summary>
	/// Direction 1 is bottom-right, 2 bottom-left, 3 top-right; any other nonzero value falls
	/// through to top-left.
	/// </summary>
	private void ShowGuideStepLayerTipByDirection(int dialogDirection, string tipContent)
	{
		// 四个小角的显示
		if(dialogDirection == 1)
		{
			ShowBottomRight(tipContent);
		}
		else if(dialogDirection == 2)
		{
			ShowBottomLeft(tipContent);
		}
		else if(dialogDirection == 3)
		{
			ShowTopRight(tipContent);
		}
		else
		{
			ShowTopLeft(tipContent);
		}
	}

    public void SetInfo(string clickRect, string tipContent, System.Collections.Generic.List<Camera> cameraList, int dialogDirection)
	{
		m_cameraList = cameraList;
		DisableAllTip();
		// Parsing must precede the anchor checks below because it can set m_anchor.side: five
		// fields are side,x,y,width,height, and four are x,y,width,height with the side forced to
		// Center.
		Rect rect = ParseStringRect(clickRect);

        // m_total is placed at the rect's x and y, keeping its own z.
        m_total.transform.localPosition = new Vector3(rect.x, rect.y, m_total.transform.localPosition.z);
        SetClickRect(rect);
		
		// A nonzero direction overrides the anchor-based placement below.
		if(dialogDirection != 0)
		{
			ShowGuideStepLayerTipByDirection(dialogDirection, tipContent);
			return;
		}

		
		// Example: anchor Left with y 50 shows top-left and y -20 bottom-left; Center uses the
		// signs of both x and y, where x 0 counts as right and y 0 as top.
		if(m_anchor.side == UIAnchor.Side.TopLeft)
		{
			ShowTopLeft(tipContent);
		}
        else if (m_anchor.side == UIAnchor.Side.Left)
        {
		    if(rect.y > 0)
		    {
		    	ShowTopLeft(tipContent);
		    }
		    else
		    {
		    	ShowBottomLeft(tipContent);
		    }
        }
		else if(m_anchor.side == UIAnchor.Side.Right)
		{			
		    if(rect.y > 0)
		    {
		    	ShowTopRight(tipContent);
		    }
		    else
		    {
		    	ShowBottomRight(tipContent);
		    }
		}
		else if(m_anchor.side == UIAnchor.Side.Bottom)
		{			
		    if(rect.x > 0)
		    {
		    	ShowBottomRight(tipContent);
		    }
		    else
		    {
		    	ShowBottomLeft(tipContent);
		    }

		}
		else if(m_anchor.side == UIAnchor.Side.Top)
		{			
		    if(rect.x > 0)
		    {
		    	ShowTopRight(tipContent);
		    }
		    else
		    {
		    	ShowTopLeft(tipContent);
		    }
		}
		else if(m_anchor.side == UIAnchor.Side.BottomLeft)
		{
			ShowBottomLeft(tipContent);
		}
		else if (m_anchor.side == UIAnchor.Side.TopRight)
		{			
			ShowTopRight(tipContent);
		}
		else if(m_anchor.side == UIAnchor.Side.BottomRight)
		{
			ShowBottomRight(tipContent);
		}
		else if(m_anchor.side == UIAnchor.Side.Center)
		{
			if(rect.x < 0)
			{
				if(rect.y >= 0)
				{
					ShowTopLeft(tipContent);
				}
				else
				{
					ShowBottomLeft(tipContent);
				}
			}
			else
			{
				if(rect.y >= 0)
				{
					ShowTopRight(tipContent);
				}
				else
				{
					ShowBottomRight(tipContent);
				}
			}
		}
	}

	//字符串解析为矩阵
	private Rect ParseStringRect(string rect)
	{
		// Example: "4,-100,50,200,80" sets Center and gives x -100, y 50, width 200, height 80,
		// while "10,20,30,40" forces Center; a leading side outside 0 to 8 keeps the anchor's
		// current side.
		Rect targetRect = new Rect(0,0,0,0);
		string[] tempArray = rect.Split(',');
		// A parse error or too few fields is logged, and the rect is returned with whatever was
		// filled before the error and zeros elsewhere; fields after the fifth are ignored.
		try
		{
		if(tempArray.Length > 4)
		{
			int sideflag = int.Parse(tempArray[0]);
			if(sideflag == 0)
			{
				m_anchor.side = UIAnchor.Side.TopLeft;
			}
			else if(sideflag == 1)
			{
				m_anchor.side = UIAnchor.Side.Top;
			}
			else if(sideflag == 2)
			{
				m_anchor.side = UIAnchor.Side.TopRight;
			}
			else if(sideflag == 3)
			{
				m_anchor.side = UIAnchor.Side.Left;
			}
			else if(sideflag == 4)
			{
				m_anchor.side = UIAnchor.Side.Center;
			}
			else if(sideflag == 5)
			{
				m_anchor.side = UIAnchor.Side.Right;
			}
			else if(sideflag == 6)
			{
				m_anchor.side = UIAnchor.Side.BottomLeft;
			}
			else if(sideflag == 7)
			{
				m_anchor.side = UIAnchor.Side.Bottom;
			}
			else if(sideflag == 8)
			{
				m_anchor.side = UIAnchor.Side.BottomRight;
			}

			targetRect.x = int.Parse(tempArray[1]);
			targetRect.y = int.Parse(tempArray[2]);
			targetRect.width= int.Parse(tempArray[3]);
			targetRect.height= int.Parse(tempArray[4]);
		}
		else
		{
			m_anchor.side = UIAnchor.Side.Center;
			targetRect.x = int.Parse(tempArray[0]);
			targetRect.y = int.Parse(tempArray[1]);
			targetRect.width= int.Parse(tempArray[2]);
			targetRect.height= int.Parse(tempArray[3]);

		}
		}
		catch(System.Exception e)
		{
			Debug.Log("@#@#@#@#@#@#you string format is error"+rect + e.Message);
		}
		return targetRect;
	}

    /// <summary>
    /// Pairs with the registration in Start, so the layer leaves LayerManager however the object is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
		LayerManager.removeSpecialLayer(gameObject);
    }

	/// <summary>
	/// Hides the frame and tip but keeps the object and its layer registration.
	/// </summary>
	public void HideGuideStep()
	{
		m_total.SetActiveRecursively(false);
	}
    
    public void destroy()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Cameras are tried in order until one ray hits anything; the method then returns whether or
    /// not that hit was a guide target, so later cameras are not tried. A hit counts only with
    /// GuideClickObject3: MainMenuItemInfo objects go through MenuMenu3DOnClick, and any other
    /// target gets an OnClick message.
    /// </summary>
    private void OnFinger(GameObject item)
    {

		for(int i = 0; i < m_cameraList.Count; i++)
		{
			Ray ray = m_cameraList[i].ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				MainMenuItemInfo menuIcon3d = hit.collider.gameObject.GetComponent<MainMenuItemInfo>();
				if(menuIcon3d != null)
				{
					GuideClickObject3 tempInfo = hit.collider.gameObject.GetComponent<GuideClickObject3>();
					if (tempInfo != null)
					{
						// CheckNextGuideEnd runs before the overlay is destroyed and before the
						// click action, so when this was the last step the guide has already ended
						// by the time the action runs.
						GuideStepManager.getInstance().CheckNextGuideEnd();
						GuideStepManager.getInstance().DestroyGuideStep();
						MenuMenu3DOnClick.OnClick(menuIcon3d);
					}
				}
				else
				{
					GuideClickObject3 tempInfo2 = hit.collider.gameObject.GetComponent<GuideClickObject3>();
					if (tempInfo2 != null)
					{
						GuideStepManager.getInstance().CheckNextGuideEnd();
						GuideStepManager.getInstance().DestroyGuideStep();
						hit.collider.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					}
				}
				return;
			}
		}

    }	
}
