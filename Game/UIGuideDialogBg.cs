/*
 * Sets the dialog scene's background texture when the image loads, then resumes the guide through
 * ShowGuild.
 */
using UnityEngine;
/// <summary>
/// 引导剧情对话场景的背景
/// </summary>
public class UIGuideDialogBg : MonoBehaviour 
{
    public UITexture m_bg;

    void Start()
    {
		Object image = Resources.Load("Image/Scene/NativeWaiting/Loading_03_BG");
		if(image != null)
		{
    		m_bg.mainTexture = (Texture)image;
		}
		GuideManager.getInstance().ShowGuild(null,false);
    }
    
}
