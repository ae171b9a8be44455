/*
 * Advances the guide's NPC dialog by one line when clicked.
 */
using UnityEngine;
/// <summary>
/// 引导剧情界面的跳转剧情处理
/// </summary>
public class GuideDialogOnClick : MonoBehaviour {

	void OnClick()
	{
		GuideManager.getInstance().NextDialog();
	}

}
