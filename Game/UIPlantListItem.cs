/*
 * Draws one plant list entry: a freshly loaded icon texture, plus a background sprite and colour
 * chosen by quality.
 */
using UnityEngine;

public class UIPlantListItem : MonoBehaviour
{
	public GameObject m_icon;
	public UISlicedSprite m_plantBg;
	public UISlicedSprite m_bg;
	
	public UIPlantListItem()
	{
		
	}
	
	public void ShowInfo(int iconId, int quality)
	{
		// Any old UITexture is removed at once, so the icon holds only the new one before it
		// loads.
		UITexture texture = (UITexture)m_icon.GetComponent("UITexture");
		if (texture != null) {
			DestroyImmediate(texture);
		}
		texture = m_icon.AddComponent<UITexture>();
		texture.shader = Shader.Find("Unlit/Transparent Colored");
		ResourceLoader.getInstance().getIconById(iconId, texture);
		m_plantBg.spriteName = CommonFunc.GetPlantBgQuantity(quality);
		m_bg.color = CommonFunc.GetPlantBgColorByQuantity(quality);
	}
	
	void Start()
	{

	}
}
