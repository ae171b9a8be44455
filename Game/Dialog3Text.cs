/*
 * Shows a modal message dialog with up to three buttons and a close action, registering itself as
 * a top layer on Start and removing that layer on destroy. The caller picks showTwoBtnDialog or
 * showThreeBtnDialog, and each stores DialogBtnDefine entries for the buttons and for cancel.
 * Every click handler sends the define's ClickFuncName message with obj to its ClickBtnListener
 * and ignores any exception raised. The close handler then always destroys the dialog, and the
 * other handlers destroy it when the define's closeDialog is true.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Dialog3Text : MonoBehaviour
{
    public GameObject UI_ThreeBtn_Group;
    public DialogBtnWidget UI_ThirdBtn_Left;
    public DialogBtnWidget UI_ThirdBtn_Mid;
    public DialogBtnWidget UI_ThirdBtn_Right;
	public UILabel UILabel_title;
	public UILabel UI_Context;
		
	/// <summary>
	/// One, two and three map to the left, middle and right button handlers, and cancel maps to the
	/// close handler.
	/// </summary>
	private DialogBtnDefine m_CancelBtnDefine;
	private DialogBtnDefine m_OneBtnDefine;
	private DialogBtnDefine m_TwoBtnDefine;
	private DialogBtnDefine m_ThreeBtnDefine;
    
    public List<Camera> m_cameraList = null;

    /// <summary>
    /// The show methods call this first to reset the title and button labels, then override what
    /// they need.
    /// </summary>
    private void setDefaultString()
    {
		UILabel_title.text = StringInfo.getString(StringInfo.STR_ALERT_TITLE);	
				
		UI_ThirdBtn_Left.showBtn(StringInfo.getString(StringInfo.STR_OK));
		UI_ThirdBtn_Mid.showBtn(StringInfo.getString(""));
		UI_ThirdBtn_Right.showBtn(StringInfo.getString(StringInfo.STR_CANCEL));
    }

    void Start()
    {
		LayerManager.getInstance().addTopLayer(this.gameObject);
    }

	void OnDestroy()
	{
		LayerManager.removeTopLayer(this.gameObject);
	}

	/// <summary>
	/// In the two-button form, the left and right defines are stored as one and two, and the whole
	/// three-button group is hidden.
	/// </summary>
	public void showTwoBtnDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine rightBtn, DialogBtnDefine cancelBtn)
    {
		setDefaultString();
		UI_Context.text = context;
	
		m_CancelBtnDefine = cancelBtn;
		m_OneBtnDefine = leftBtn;
		m_TwoBtnDefine = rightBtn;
		
		//显示上部文字 隐藏下部按钮
		UI_ThreeBtn_Group.gameObject.SetActiveRecursively(false);
		UI_Context.gameObject.SetActiveRecursively(true);		
    }

	public void showThreeBtnDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine midBtn, DialogBtnDefine rightBtn, DialogBtnDefine cancelBtn)
    {
		setDefaultString();
		UI_Context.text = context;
		UI_Context.gameObject.SetActiveRecursively(true);

		m_CancelBtnDefine = cancelBtn;
		m_OneBtnDefine = leftBtn;
		m_TwoBtnDefine = midBtn;
		m_ThreeBtnDefine = rightBtn;
		
		UI_ThirdBtn_Left.showBtn(leftBtn.BtnText);
		UI_ThirdBtn_Mid.showBtn(midBtn.BtnText);
		UI_ThirdBtn_Right.showBtn(rightBtn.BtnText);

		UI_ThreeBtn_Group.gameObject.SetActiveRecursively(true);
    }
	
	void onCloseClicked()
	{
		try{			
			if (m_CancelBtnDefine != null)
			{
				// DontRequireReceiver avoids an error when the listener lacks the method, and the
				// catch lets the dialog close even if sending throws.
				m_CancelBtnDefine.ClickBtnListener.SendMessage(m_CancelBtnDefine.ClickFuncName, m_CancelBtnDefine.obj, SendMessageOptions.DontRequireReceiver);
			}	
			
		}catch(Exception){
		}
		GameObject.Destroy(gameObject);
	}
	
	void onOneClicked()
	{
		try{			
			if (m_OneBtnDefine != null)
			{
				m_OneBtnDefine.ClickBtnListener.SendMessage(m_OneBtnDefine.ClickFuncName, m_OneBtnDefine.obj, SendMessageOptions.DontRequireReceiver);				
			}	
			
		}catch(Exception){
		}
		// closeDialog is true unless the caller set it otherwise, so clicking normally closes the
		// dialog.
		if (m_OneBtnDefine.closeDialog)
		{
			GameObject.Destroy(gameObject);
		} 		
	}
	
	void onTwoeClicked()
	{
		try{			
			if (m_TwoBtnDefine!= null)
			{
				
				m_TwoBtnDefine.ClickBtnListener.SendMessage(m_TwoBtnDefine.ClickFuncName, m_TwoBtnDefine.obj, SendMessageOptions.DontRequireReceiver);				
			}	
			
		}catch(Exception){
		}
		
		if (m_TwoBtnDefine.closeDialog)
		{
			GameObject.Destroy(gameObject);
		} 
	}
	
	
	void onThreeClicked()
	{
		try{			
			if (m_ThreeBtnDefine != null)
			{
				m_ThreeBtnDefine.ClickBtnListener.SendMessage(m_ThreeBtnDefine.ClickFuncName, m_ThreeBtnDefine.obj, SendMessageOptions.DontRequireReceiver);
			}	
			
		}catch(Exception){
		}
		
		if (m_ThreeBtnDefine.closeDialog)
		{
			GameObject.Destroy(gameObject);
		} 
		
	}
	
    /// <summary>
    /// This closes the dialog without running any button callback.
    /// </summary>
    public void hideDialog()
	{
    	GameObject.Destroy(gameObject);
	}

}
