using TaltaNex;
using UnityEngine;

/// <summary>
/// Same as BackKey, except that the confirm button also closes the dialog before quitting.
/// </summary>
class BackQuitApp : MonoBehaviour {
    private DialogText m_dialog = null;

	// Update is called once per frame
	void Update () {
	    if(Application.platform == RuntimePlatform.Android) {
            // GetKey on Home repeats each frame while held; Escape fires once per press.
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
                    // Closing on confirm destroys the dialog, and a destroyed dialog compares equal
                    // to null, so the next press opens a new one.
                    ok.closeDialog = true;
                    m_dialog = DialogManager.showTwoBtnTextDialog(StringInfo.getString(StringInfo.STR_EXIT_GAME),back,ok);
                }
            }
	    }
	}   
	
	/// <summary>
	/// Invoked by name through the dialog's ClickFuncName.
	/// </summary>
	void quitApp() {
        Application.Quit();	
	}
}
