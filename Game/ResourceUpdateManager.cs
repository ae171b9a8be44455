/*
 * Plain C# singleton that owns the resource update layer and the missing-resource prompt, and
 * builds each one from a prefab the first time it is needed. checkRes and UpdateLackAll share the
 * same layer instance, and SetResEndDelegate needs one of them to have built it first. destroy
 * closes the layer, which also fires the layer's completion event.
 */
using UnityEngine;
using TaltaNex.Resource;

public class ResourceUpdateManager
{
    private static ResourceUpdateManager instance = null;

    private UIResourceUpdateLayer mResourceUpdateLayer = null;
    private UIUpdateLackTip mUpdateLackTip = null;
    
    public bool updateLackAll = false;
    
    public static ResourceUpdateManager getInstance()
    {
        if ( instance == null )
        {
            instance = new ResourceUpdateManager();
        }
        return instance;
    }
    
    public void UpdateLackResource()
    {
        // Unity's null check treats a destroyed component as null, so after the tip closes itself
        // a later call can show the dialog again. Nothing is shown while LoginScene is loaded.
        if ( mUpdateLackTip == null && Application.loadedLevelName != "LoginScene" )
        {
            GameObject pUpdateLackTip = CommonFunc.CreateGameObjectByPath( "Prefab/Common/ResourceUpdate/UIUpdateLackTip", null, new UnityEngine.Vector3(0, 0, 0) );
            mUpdateLackTip = pUpdateLackTip.GetComponent<UIUpdateLackTip>();
            
            DialogBtnDefine btnDef0 = new DialogBtnDefine();
            btnDef0.BtnText = StringInfo.getString(StringInfo.STR_LACK_RESOURCE_UPDATE_ALL);
            btnDef0.ClickBtnListener = mUpdateLackTip.gameObject;
            // UpdateAllTip and Skip are methods on UIUpdateLackTip, named here by string, and the
            // escape definition also goes to Skip.
            btnDef0.ClickFuncName = "UpdateAllTip";
            btnDef0.closeDialog = true;
            
            DialogBtnDefine btnDef1 = new DialogBtnDefine();
            btnDef1.BtnText = StringInfo.getString(StringInfo.STR_LACK_RESOURCE_UPDATE_NOT_DOWNLOAD);
            btnDef1.ClickBtnListener = mUpdateLackTip.gameObject;
            btnDef1.ClickFuncName = "Skip";
            btnDef1.closeDialog = true;
            
            DialogBtnDefine escDialogDef = new DialogBtnDefine();
            escDialogDef.ClickBtnListener = mUpdateLackTip.gameObject;
            escDialogDef.ClickFuncName = "Skip";
            escDialogDef.closeDialog = true;
            
            DialogManager.showTwoBtnTextDialog(StringInfo.getString(StringInfo.STR_LACK_RESOURCE_UPDATE_TIP_CONTENT), btnDef0, btnDef1, escDialogDef);
        }
    }
    
        
    public void UpdateLackAll()
    {
        if ( mResourceUpdateLayer == null )
        {
            GameObject obj = CommonFunc.CreateGameObjectByPath( "Prefab/Common/ResourceUpdate/UIResourceUpdateLayer", null, new UnityEngine.Vector3(0, 0, 0) );
            mResourceUpdateLayer = obj.GetComponent<UIResourceUpdateLayer>();
        }
        
        mResourceUpdateLayer.UpdateLackAll();
    }
    
    public void checkRes()
    {
        if ( mResourceUpdateLayer == null )
        {
            GameObject obj = CommonFunc.CreateGameObjectByPath( "Prefab/Common/ResourceUpdate/UIResourceUpdateLayer", null, new UnityEngine.Vector3(0, 0, 0) );
            mResourceUpdateLayer = obj.GetComponent<UIResourceUpdateLayer>();
        }   
        
        mResourceUpdateLayer.checkRes();
    }

    public void SetResEndDelegate(UIResourceUpdateLayer.DoResSuc doResSuc)
    {
        // Throws a NullReferenceException if neither checkRes nor UpdateLackAll has built the
        // layer yet.
        mResourceUpdateLayer.doResSuc += doResSuc;
    }

    public void destroy()
    {
        if (mResourceUpdateLayer != null)
        {
            // Close runs the layer's doResSuc handlers before it destroys the layer, so listeners
            // fire on this path too.
            mResourceUpdateLayer.Close();
            mResourceUpdateLayer = null;
        }
    }
}
