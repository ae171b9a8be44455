/*
 * On Android, a Home or Escape press opens a two-button exit confirmation, or hides it if one is
 * already held in m_dialog. The dialog is built from two button definitions: Back closes it with
 * no callback, and OK calls quitApp on this object while leaving the dialog open.
 */
using TaltaNex;
using UnityEngine;

class BackKey : MonoBehaviour {
    private DialogText m_dialog = null;

	// Update is called once per frame
	void Update () {
	    if(Application.platform == RuntimePlatform.Android) {
            if(Input.GetKey(KeyCode.Home)||Input.GetKeyDown(KeyCode.Escape)) {
                if(m_dialog != null) {
                    m_dialog.hideDialog();
                } else {
                    DialogBtnDefine back = new DialogBtnDefine();
                    back.BtnText = StringInfo.getString(StringInfo.STR_BACK);
                    back.ClickBtnListener = gameObject;
                    back.ClickFuncName = null;
                    back.closeDialog = true;
                    DialogBtnDefine ok = new DialogBtnDefine();
                    ok.BtnText = StringInfo.getString(StringInfo.STR_OK);
                    ok.ClickBtnListener = gameObject;
                    ok.ClickFuncName = "quitApp";
                    ok.closeDialog = false;
                    m_dialog = DialogManager.showTwoBtnTextDialog(StringInfo.getString(StringInfo.STR_EXIT_GAME),back,ok);
                }
            }
	    }
	}   
	
	/// <summary>
	/// The OK button names this method by the string in ClickFuncName, so renaming it breaks that
	/// link.
	/// </summary>
	void quitApp() {
        Application.Quit();	
	}
}
