/*
 * Shows a one-button dialog with a message and a centered row of item icons, registering itself as
 * a top layer on Start and removing it on destroy. showDialog stores the OK and cancel defines and
 * sets the texts. It then lays out the icons, reusing the existing icon widget for the first and
 * creating a prefab instance under the message's parent for each later one. Both click handlers
 * message their define's listener, ignore exceptions, and then destroy the dialog.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DialogIcon : MonoBehaviour
{
	public UILabel UILabel_title;
	public DialogBtnWidget UI_OK_Btn;
	public DialogIconWidget UI_Icon;
	public UILabel UI_Context;
	
	//Dialog关闭后回调处理 省略此消息则通过点击关闭按钮即可关闭窗口
	private DialogBtnDefine m_CancelBtnDefine;
	private DialogBtnDefine m_BtnDefine;
	
	private void setDefaultString()
	{
		if(UILabel_title != null)
		{
			UILabel_title.text = StringInfo.getString(StringInfo.STR_ALERT_TITLE);	
		}
		
		UI_OK_Btn.showBtn(StringInfo.getString(StringInfo.STR_OK));
	}
	
	void Start()
	{
		LayerManager.getInstance().addTopLayer(this.gameObject);
	}
	
	void OnDestroy()
	{
		LayerManager.removeTopLayer(this.gameObject);
	}
	
	public void showDialog(String context, DialogBtnDefine okBtn, DialogBtnDefine cancelBtn, System.Collections.Generic.List<DialogIconDefine> iconIdList)
	{
		setDefaultString();
		UI_Context.text = context;
		// A null okBtn keeps the default OK text set just above.
		if(okBtn != null)
			UI_OK_Btn.showBtn(okBtn.BtnText);
		
		m_BtnDefine = okBtn;
		m_CancelBtnDefine = cancelBtn;
		
		UI_Context.gameObject.SetActiveRecursively(true);
		UI_OK_Btn.gameObject.SetActiveRecursively(true);
		
		// Icons are 76 wide with a 7 gap, so each step is 83. For three icons, wholeWidth is 242
		// and x starts at -121 + 38 = -83, giving centers -83, 0 and 83.
		if (iconIdList.Count > 0)
		{
			//计算图标的宽度
			int wholeWidth = iconIdList.Count * 76 + (iconIdList.Count - 1) * 7;
			int x = -(wholeWidth/2) + 38;
			float y = this.UI_Icon.gameObject.transform.localPosition.y;
			
			//第一个图标直接使用原有图标
			UI_Icon.gameObject.SetActiveRecursively(true);
			UI_Icon.gameObject.transform.localPosition = new Vector3((float)x, y, 0);
			UI_Icon.showIcon(iconIdList[0].IconId, iconIdList[0].Number);
			
			//增加后续的图标
			for(int i = 1; i < iconIdList.Count; i++)
			{
				x += 83;
				Vector3 pos = new Vector3((float)x, y, 0);
				GameObject obj = CommonFunc.CreateGameObjectByPath("Prefab/Common/Dialog/ItenIcon", UI_Context.gameObject.transform.parent, pos);
				obj.GetComponent<DialogIconWidget>().showIcon(iconIdList[i].IconId, iconIdList[i].Number);
			}
		}
	}

	void onCloseClicked()
	{
		try{			
			if (m_CancelBtnDefine != null)
			{
				m_CancelBtnDefine.ClickBtnListener.SendMessage(m_CancelBtnDefine.ClickFuncName, m_CancelBtnDefine.obj, SendMessageOptions.DontRequireReceiver);
			}	
			
		}catch(Exception){
		}
		GameObject.Destroy(gameObject);
	}

	void onBtnClicked()
	{
		try{			
			if (m_BtnDefine != null)
			{
				m_BtnDefine.ClickBtnListener.SendMessage(m_BtnDefine.ClickFuncName, m_BtnDefine.obj, SendMessageOptions.DontRequireReceiver);				
			}	
			
		}catch(Exception){
		}
		// A null define closes the dialog as well.
		if (m_BtnDefine == null || m_BtnDefine.closeDialog)
		{
			GameObject.Destroy(gameObject);
		} 		
	}
		
	public void hideDialog()
	{
		GameObject.Destroy(gameObject);
	}
}
