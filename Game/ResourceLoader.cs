/*
 * Loads icons, portraits and sound clips, and puts the images on UITexture widgets. One instance
 * is kept in a static field, which Awake sets or getInstance fills on demand. Icons come from
 * JRIconLoader as raw image bytes that are decoded at run time. Player icons, portraits and sounds
 * come from Resources folders and are looked up by id.
 */
using UnityEngine;
using TaltaNex.Resource;
using System;

public class ResourceLoader : MonoBehaviour {
	private static ResourceLoader m_Instance = null;
	// Use this for initialization
	void Awake () {
		m_Instance = this;
	}
	
    void OnDestory()
    {
        m_Instance = null;
    }

    public static ResourceLoader getInstance()
    {
        // If no instance has run Awake yet, a game logic object is created and its ResourceLoader
        // component is used, so that object must carry one.
        if (m_Instance == null)
        {
            GameObject g = CommonFunc.CreateGameLogic();
            m_Instance = g.GetComponent<ResourceLoader>();
        }

        return m_Instance;
    }

    public void getIconById(int id, UITexture texture)
    {
        try
        {
			// For example, id 1203 gives the icon name 1203.png.
			string iconName = string.Format("{0}.png", id );
            res_data data = JRIconLoader.getInstance().LoadIcon(iconName);
			if (data == null) {
				throw new Exception("lack " + iconName);
			}

			// The first size is the widget's local scale cut to int, but LoadImage resizes the
			// texture to the decoded image anyway.
			Texture2D texture2d = new Texture2D((int)texture.transform.localScale.x,(int)texture.transform.localScale.y,TextureFormat.ARGB4444,false);
			bool b = texture2d.LoadImage(data.res_content);
			
			if(b){
        		texture.shader = Shader.Find("Unlit/Transparent Colored");
	       		texture.mainTexture = texture2d;
			} else {
				throw new Exception("loadTexture " + iconName + " error,use default image");
			}
        }
        catch (Exception exp) {
            // Every failure ends here, whether the icon is missing, the image data is bad or
            // something else throws, and the widget then gets the default icon from Resources.
            Debug.LogError(exp.Message);
            texture.mainTexture = (Texture2D)Resources.Load("Image/Icon/default");
        }
    }
    
    public void getPlayerIconById(int id,UITexture texture)
    {
        // For id 7 the path is Image/Player/Icon/7. If the asset is missing, the texture stays as
        // it was and only an error is logged.
        string path = string.Format("{0}{1}{2}", "Image/Player/Icon", '/', id);
        UnityEngine.Object obj = Resources.Load(path);
        if (obj != null)
        {
            texture.shader = Shader.Find("Unlit/Transparent Colored");
            texture.mainTexture = (Texture2D)obj;
        }
        else
        {
            Debug.LogError("getPlayerIconById :" + id + " fail");
        }
    }

    public void getPlayerPortraitById(int id, UITexture texture)
    {
        string path = string.Format("{0}{1}{2}", "Image/Player/Portrait", '/', id);
        UnityEngine.Object obj = Resources.Load(path);
        if (obj != null)
        {
            texture.shader = Shader.Find("Unlit/Transparent Colored");
            texture.mainTexture = (Texture2D)obj;
        }
        else
        {
            Debug.LogError("getPlayerPortraitById :" + id + " fail");
        }
    }

    public void getNPCPortraitById(int id, UITexture texture)
    {
        string path = string.Format("{0}{1}{2}", "Image/NPC/Portrait", '/', id);
        UnityEngine.Object obj = Resources.Load(path);
        if (obj != null)
        {
            texture.shader = Shader.Find("Unlit/Transparent Colored");
            texture.mainTexture = (Texture2D)obj;
        }
        else
        {
            Debug.LogError("getNPCPortraitById :" + id + " fail");
        }
    }

    public AudioClip getSoundAudioClipById(int soundId)
    {
        string path = string.Format("{0}{1}{2}", "Sound", '/', soundId);
        UnityEngine.Object obj = Resources.Load(path);
        // Returns null when there is no clip at Sound/<id>, so callers must check the result.
        if (obj != null)
        {
            return (AudioClip)obj;
        }
        else
            return null;
    }
}	
