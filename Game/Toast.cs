/*
 * Shows one toast at a time. showToast destroys any earlier toast, instantiates the prefab and
 * sets its text, width and lifetime; Update destroys it once that time has passed.
 */
using UnityEngine;

public class Toast : MonoBehaviour {
	
	public UILabel UI_ToastText;
	public UISlicedSprite UI_ToastBg;
	
	private float m_LiveTime = 0f;
	
	private float m_ShowTime = 0f;
	
	private static GameObject toastObj;
	
	public static void showToast(string text, ToastConfig.ToastShowLength length)
	{
		if(toastObj != null)
		{
			Destroy(toastObj);
			toastObj = null;
		}
		toastObj = (GameObject)Instantiate(Resources.Load("Prefab/Common/Toast/Toast"));
		
		toastObj.GetComponent<Toast>().showText(text, length);
	}
	
	void Update()
	{
		m_ShowTime += Time.deltaTime;
		if(m_ShowTime >= m_LiveTime)
		{
			// Clearing the static reference means the next showToast has no earlier toast to
			// destroy.
			toastObj = null;
			Destroy(gameObject);
		}
	}
	
	private void showText(string text, ToastConfig.ToastShowLength length)
	{
		UI_ToastText.text = text;
		
		Vector3 v = UI_ToastBg.transform.localScale;
		// Background width follows text length: five characters give 25 * 5 + 40 = 165.
		v.x = 25 * text.Length + 40;
		UI_ToastBg.transform.localScale = v;
		
		switch(length)
		{
		case ToastConfig.ToastShowLength.shortLen:
			m_LiveTime = 2f;
			break;
		case ToastConfig.ToastShowLength.minddleLen:
			m_LiveTime = 4f;
			break;
		case ToastConfig.ToastShowLength.longLen:
			m_LiveTime = 6f;
			break;
		default: 
			m_LiveTime = 2f;
			break;
		}
		m_ShowTime = 0f;
	}
}

public class ToastConfig
{
	public const int SHOWTIME_SHORT = 2;
	public const int SHOWTIME_MID = 4;
	public const int SHOWTIME_LONG = 6;
	
	public enum ToastShowLength
	{
		shortLen,
		minddleLen,
		longLen
	}
	
}
