/*
 * Drives a modal alert that shows a message with either one centre button or a left/right pair,
 * and forwards button clicks to listener objects through Unity's SendMessage. A caller calls
 * showOneBtnDialog or showTwoBtnDialog. Each resets the labels to default strings, stores the
 * DialogBtnDefine records and switches which button group is visible. The click handlers read
 * those stored defines and send ClickFuncName with the define's obj to ClickBtnListener. They then
 * destroy the dialog according to the define. Start registers the object with LayerManager and
 * OnDestroy unregisters it from the same kind of layer.
 */
using UnityEngine;

public class DialogText : MonoBehaviour
{
	public UILabel UILabel_title;

	public GameObject UI_OneBtn_Group;
	public GameObject UI_TwoBtn_Group;

	public DialogBtnWidget UI_OneBtn_Center;

	public DialogBtnWidget UI_TwoBtn_Left;
	public DialogBtnWidget UI_TwoBtn_Right;

	public UILabel UI_Context;

    private DialogBtnDefine m_CancelBtnDefine;
	private DialogBtnDefine m_OneBtnDefine;
	private DialogBtnDefine m_TwoBtnDefine;

	public System.Collections.Generic.List<Camera> m_cameraList;

	/// <summary>
	/// Static and shared by every instance: Start reads it to pick the top layer or the special
	/// layer, and OnDestroy removes the dialog from the layer chosen in Start.
	/// </summary>
	public  static bool isCommon = false;

	/// <summary>
	/// Snapshot of isCommon taken in Start, so OnDestroy removes the object from the layer it
	/// actually joined even if the static flag changes while the dialog is open.
	/// </summary>
	private bool m_inSpecialLayer = false;

	/// <summary>
	/// Resets every button to the OK/Cancel strings before a show call overwrites the ones it uses;
	/// the title label is skipped when unassigned, but the three button widgets are dereferenced
	/// unconditionally.
	/// </summary>
	private void setDefaultString()
	{
		if (UILabel_title != null) {
			UILabel_title.text = StringInfo.getString( StringInfo.STR_ALERT_TITLE);
		}


		UI_OneBtn_Center.showBtn(StringInfo.getString(StringInfo.STR_OK));

		UI_TwoBtn_Left.showBtn(StringInfo.getString(StringInfo.STR_OK));
		UI_TwoBtn_Right.showBtn(StringInfo.getString(StringInfo.STR_CANCEL));
	}

	void  Start()
	{
		m_inSpecialLayer = isCommon;
		if (!isCommon) {
						LayerManager.getInstance ().addTopLayer (gameObject);
				} else {
						LayerManager.getInstance ().addSpecialLayer (gameObject);
				}
	}
	
	void  OnDestroy()
	{
		if (! m_inSpecialLayer) {
						LayerManager.removeTopLayer (gameObject);
				} else {
						LayerManager.removeSpecialLayer (gameObject);
				}
	}
	
	public void showOneBtnDialog(string context, DialogBtnDefine centerBtn, DialogBtnDefine cancelBtn)
	{
		// Defaults come first so captions left by an earlier show call on the same dialog don't
		// linger on buttons this call doesn't set.
		setDefaultString();
		UI_Context.text = context;

        // cancelBtn may be null; onCloseClicked then notifies no one but still destroys the
        // dialog.
        m_CancelBtnDefine = cancelBtn;
		m_OneBtnDefine = centerBtn;

		UI_OneBtn_Center.showBtn(centerBtn.BtnText);

		// Exactly one button group is active after this call, so only the matching buttons are
		// shown.
		UI_OneBtn_Group.gameObject.SetActiveRecursively(true);
		UI_TwoBtn_Group.gameObject.SetActiveRecursively(false);

		UI_Context.gameObject.SetActiveRecursively(true);
	}

	public void showTwoBtnDialog(string context, DialogBtnDefine leftBtn, DialogBtnDefine rightBtn, DialogBtnDefine cancelBtn)
	{
		setDefaultString();
		UI_Context.text = context;

        m_CancelBtnDefine = cancelBtn;
		// The left button reuses m_OneBtnDefine, so onOneClicked serves both the single centre
		// button and the left button of the pair.
		m_OneBtnDefine = leftBtn;
		m_TwoBtnDefine = rightBtn;
		
		UI_TwoBtn_Left.showBtn(leftBtn.BtnText);
		UI_TwoBtn_Right.showBtn(rightBtn.BtnText);

		UI_OneBtn_Group.gameObject.SetActiveRecursively(false);
		UI_TwoBtn_Group.gameObject.SetActiveRecursively(true);

		UI_Context.gameObject.SetActiveRecursively(true);
	}

	/// <summary>
	/// Notifies the cancel listener when one was given, then always destroys the dialog; any
	/// exception thrown by the send is caught so the destroy still runs.
	/// </summary>
	private void onCloseClicked()
	{
        try
        {
            if (m_CancelBtnDefine != null)
            {
                // The cancel listener is sent the cancel define's own obj.
                m_CancelBtnDefine.ClickBtnListener.SendMessage(m_CancelBtnDefine.ClickFuncName, m_CancelBtnDefine.obj, SendMessageOptions.DontRequireReceiver);
            }
        }
        catch (System.Exception err) { }

		Destroy(this.gameObject);
	}
	/// <summary>
	/// Notifies the centre or left define's listener, then destroys the dialog only when that
	/// define's closeDialog is set, otherwise the dialog stays open.
	/// </summary>
	private void onOneClicked()
	{
		
		try
		{
			if (m_OneBtnDefine != null )
			{
                                m_OneBtnDefine.ClickBtnListener.SendMessage(m_OneBtnDefine.ClickFuncName, m_OneBtnDefine.obj, SendMessageOptions.DontRequireReceiver);
			}
		}
		catch (System.Exception err) { }


		if (m_OneBtnDefine.closeDialog) {
						Destroy (this.gameObject);
				}
	}

	/// <summary>
	/// Here the close decision comes before the listener is notified; Unity defers Destroy to the
	/// end of the frame, so the SendMessage below still runs in this call. The top layer is also
	/// removed explicitly here, in addition to OnDestroy.
	/// </summary>
	private void onTwoeClicked()
	{
	
		if (m_TwoBtnDefine.closeDialog) {
						LayerManager.removeTopLayer(gameObject);
						Destroy (this.gameObject);
				}
		
		try
		{
			if (m_TwoBtnDefine != null)
			{
                m_TwoBtnDefine.ClickBtnListener.SendMessage(m_TwoBtnDefine.ClickFuncName, m_TwoBtnDefine.obj, SendMessageOptions.DontRequireReceiver);
			}
		}
		catch (System.Exception err) { }

	}

	/// <summary>
	/// Closes the dialog without notifying any listener.
	/// </summary>
	public void hideDialog()
	{
		Destroy (this.gameObject);
	}
}
