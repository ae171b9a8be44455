/*
 * Shows a logo supplied by the platform for a fixed time, then loads the login scene; without logo
 * bytes it waits only briefly.
 */
using UnityEngine;
using System.Collections;

public class LogoSceneManager : MonoBehaviour
{
    public UITexture m_logo;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(waitForLogo(LogoConfig.LogoWaitSeconds));
	}
	
    IEnumerator waitForLogo(float time)
    {
        byte[] logoArray = PlatformFunction.getInstance().GetMarketLogo();
        if (logoArray == null)
        {
            yield return new WaitForSeconds(0.1f);
        }
        else
        {
            // The starting size comes from the widget's scale, but LoadImage resizes the texture
            // to the decoded image. A failed decode leaves the widget unchanged, yet still waits
            // the full time.
            Texture2D logo = new Texture2D((int)m_logo.transform.localScale.x, (int)m_logo.transform.localScale.y, TextureFormat.ARGB4444, false);
            bool ret = logo.LoadImage(logoArray);
            if (ret)
            {
                m_logo.shader = Shader.Find("Unlit/Transparent Colored");
                m_logo.mainTexture = logo;
            }

            yield return new WaitForSeconds(time);
        }

        CommonFunc.LoadNewLevel("LoginScene");
    }
}
