/*
 * Handles the buttons of the missing-resource prompt. UpdateAllTip asks for confirmation,
 * UpdateAll sets the manager's updateLackAll flag and reloads LoginScene, and Skip or Close
 * destroys the tip object.
 */
using UnityEngine;

public class UIUpdateLackTip : MonoBehaviour
{
    public UIUpdateLackTip()
    {
    }

    void UpdateAll()
    {
        // The flag is set on the manager singleton, a plain static object, before the scene load,
        // so it is still there after the scene changes.
        ResourceUpdateManager.getInstance().updateLackAll = true;
        CommonFunc.LoadNewLevel("LoginScene");
    }

    void Skip()
    {        
        Close();
    }
    
    void UpdateAllTip()
    {
        DialogBtnDefine btnDef0 = new DialogBtnDefine();
        btnDef0.BtnText = StringInfo.getString(StringInfo.STR_CONFIRM);
        btnDef0.ClickBtnListener = gameObject;
        btnDef0.ClickFuncName = "UpdateAll";
        btnDef0.closeDialog = true;
        
        DialogBtnDefine btnDef1 = new DialogBtnDefine();
        btnDef1.BtnText = StringInfo.getString(StringInfo.STR_BACK);
        btnDef1.ClickBtnListener = gameObject;
        btnDef1.ClickFuncName = "Skip";
        btnDef1.closeDialog = true;
        
        DialogBtnDefine escDialogDef = new DialogBtnDefine();
        escDialogDef.ClickFuncName = "Skip";
        escDialogDef.closeDialog = true;
        
        DialogManager.showTwoBtnTextDialog(StringInfo.getString(StringInfo.STR_LACK_RESOURCE_UPDATE_ALL_TIP_CONTENT), btnDef0, btnDef1, escDialogDef);
    }
    
    void Close()
    {
        DestroyObject(gameObject);
    }
}
