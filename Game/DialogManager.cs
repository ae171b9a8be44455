/*
 * Creates dialogs by loading a prefab from Resources, instantiating it, fetching its script
 * component and handing the text and button definitions to that script's show method, which does
 * the display work. Every method first writes the static DialogText.isCommon flag, so that value
 * is already in place when the new dialog is shown. Text dialogs use the Dialog_Text prefab with
 * DialogText, and the three-button dialog uses Dialog_3Text with Dialog3Text. Icon dialogs and the
 * level-up tip use DialogIcon on their own prefabs. Most helpers return the script so callers keep
 * a handle, but showLevelUpTip returns nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static helpers that create dialog prefabs from Resources and fill them in.
/// </summary>
public class DialogManager
{
	/**
	 * 弹出一个只有LABEL的对话框
	 * message:显示信息
	 **/
	public static DialogText showAlertDialog(string message)
	{
		// isCommon is static and shared by every DialogText, so each helper sets it before
		// creating a dialog.
		DialogText.isCommon = false;
		
		// The message is shown in green under the error heading.
		string tmpMessage = StringInfo.getString(StringInfo.STR_ERROR) + " \n\n[00fa64]" + message + "[-]";
		// Resources.Load returns null for a path with no asset, and Instantiate then throws, so
		// each prefab path must exist under a Resources folder.
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Text")); 
		// GetComponent returns null if the prefab lacks this script, and the next call would then
		// throw a NullReferenceException.
		DialogText diaLogScript = diaLogObj.GetComponent<DialogText>();
		DialogBtnDefine okBtn = new DialogBtnDefine();
		okBtn.BtnText = StringInfo.getString(StringInfo.STR_OK);
		// Passing null as the last argument gives the dialog no cancel-button definition, unlike
		// the three-argument showOneBtnTextDialog.
		diaLogScript.showOneBtnDialog(tmpMessage, okBtn, null);
		return diaLogScript;
	}
	
	/**
	 * 弹出一个只有LABEL的对话框
	 * context:显示信息
	 * centerBtn:中间按钮定义 只有一个按钮则传此参数 其它设置为NULL
	 **/
	public static DialogText showOneBtnTextDialog(string context, DialogBtnDefine centerBtn)
	{
		DialogText.isCommon = false;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Text")); 
		DialogText diaLogScript = diaLogObj.GetComponent<DialogText>();
		// Same as the three-argument overload with cancelBtn set to null.
		diaLogScript.showOneBtnDialog(context, centerBtn, null);
		return diaLogScript;
	}

	/**
	 * 弹出一个只有LABEL的对话框
	 * context:显示信息
	 * centerBtn:中间按钮定义 只有一个按钮则传此参数 其它设置为NULL
	 * cancelBtn:点击弹出窗口对话框关闭按钮事件定义
	 **/
	public static DialogText showOneBtnTextDialog(string context, DialogBtnDefine centerBtn, DialogBtnDefine cancelBtn)
	{
		DialogText.isCommon = false;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Text")); 
		DialogText diaLogScript = diaLogObj.GetComponent<DialogText>();
		diaLogScript.showOneBtnDialog(context, centerBtn, cancelBtn);
		return diaLogScript;
	}

	/// <summary>
	/// Two-button dialog with isCommon false and no cancel definition; showTwoBtnTextCommonDialog
	/// differs only by setting the flag to true.
	/// </summary>
	public static DialogText showTwoBtnTextDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine rightBtn)
	{
		DialogText.isCommon = false;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Text"));
		DialogText diaLogScript = diaLogObj.GetComponent<DialogText>();
		diaLogScript.showTwoBtnDialog(context, leftBtn, rightBtn, null);
		return diaLogScript;
	}
	
	public static DialogText showTwoBtnTextCommonDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine rightBtn)
	{
		// Common variants differ only by setting isCommon to true.
		DialogText.isCommon = true;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Text"));
		DialogText diaLogScript = diaLogObj.GetComponent<DialogText>();
		diaLogScript.showTwoBtnDialog(context, leftBtn, rightBtn, null);
		return diaLogScript;
	}
	
	/// <summary>
	/// Common variant that also forwards a cancel definition to showTwoBtnDialog.
	/// </summary>
	public static DialogText showTwoBtnTextCommonDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine rightBtn, DialogBtnDefine cancelBtn)
	{
		DialogText.isCommon = true;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Text"));
		DialogText diaLogScript = diaLogObj.GetComponent<DialogText>();
		diaLogScript.showTwoBtnDialog(context, leftBtn, rightBtn, cancelBtn);
		return diaLogScript;
	}

	/// <summary>
	/// Non-common counterpart of the four-argument showTwoBtnTextCommonDialog.
	/// </summary>
	public static DialogText showTwoBtnTextDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine rightBtn, DialogBtnDefine cancelBtn)
	{		
		DialogText.isCommon = false;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Text"));
		DialogText diaLogScript = diaLogObj.GetComponent<DialogText>();
		diaLogScript.showTwoBtnDialog(context, leftBtn, rightBtn, cancelBtn);
		return diaLogScript;
	}

	public static Dialog3Text showThreeBtnTextDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine midBtn, DialogBtnDefine rightBtn, DialogBtnDefine cancelBtn)
	{
		// The flag is set on DialogText even though this dialog's script is Dialog3Text.
		DialogText.isCommon = false;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_3Text"));
		Dialog3Text diaLogScript = diaLogObj.GetComponent<Dialog3Text>();
		diaLogScript.showThreeBtnDialog(context, leftBtn, midBtn, rightBtn, cancelBtn);
		return diaLogScript;
	}	
	
	public static DialogIcon showIconListDialog(string context, DialogBtnDefine okBtn, System.Collections.Generic.List<DialogIconDefine> iconIdList)
	{
		DialogText.isCommon = false;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Icon"));
		DialogIcon diaLogScript = diaLogObj.GetComponent<DialogIcon>();
		// The cancel definition is null here, while the four-argument overload forwards one.
		diaLogScript.showDialog(context, okBtn, null, iconIdList);
		return diaLogScript;
	}
	
	/// <summary>
	/// iconIdList is handed to DialogIcon.showDialog as given, with no copy or check here.
	/// </summary>
	public static DialogIcon showIconListDialog(string context, DialogBtnDefine okBtn, DialogBtnDefine cancelBtn, System.Collections.Generic.List<DialogIconDefine> iconIdList)
	{
		DialogText.isCommon = false;
		
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/Dialog/Dialog_Icon"));
		DialogIcon diaLogScript = diaLogObj.GetComponent<DialogIcon>();
		diaLogScript.showDialog(context, okBtn, cancelBtn, iconIdList);
		return diaLogScript;
	}
	
	/// <summary>
	/// Does nothing when isUpgrade is 0; otherwise plays a sound and shows the rewards with no
	/// buttons, so OK simply closes.
	/// </summary>
	public static void showLevelUpTip(PlayerUpgradeInfo info)
	{
		// The flag is written before the upgrade check, so it changes even when no tip appears.
		DialogText.isCommon = false;
		
		if(info.isUpgrade == 0)	//目前没有升级
		{
			return;
		}
		
		SoundPlayer.getInstance().playSoundEffectById(16);
		// A separate LevelUpTip prefab, still driven by the DialogIcon script.
		GameObject diaLogObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Common/LevelUpTip/LevelUpTip")); 
		DialogIcon diaLogScript = diaLogObj.GetComponent<DialogIcon>();
		
		// For level 5 the text is the first tip string, then "5", then the second tip string.
		string context = StringInfo.getString(StringInfo.STR_LEVELUP_TIP_1) + info.level 
						+ StringInfo.getString(StringInfo.STR_LEVELUP_TIP_2);
		
		// Each reward becomes one icon, using its big icon id and count.
		int length = info.prizeInfo.Count;
		// Capacity is preset to the reward count, so filling the list never resizes it; an empty
		// prizeInfo gives an empty list.
		List<DialogIconDefine> list = new List<DialogIconDefine>(length);
		for(int i = 0 ; i < length; i ++)
		{
			DialogIconDefine define = new DialogIconDefine();
			define.IconId = info.prizeInfo[i].prizeBigIconId;
			define.Number = info.prizeInfo[i].prizeNum;
			list.Add(define);
		}
		// Both button definitions are null, as noted in the summary above.
		diaLogScript.showDialog(context, null, null, list);
	}
}
