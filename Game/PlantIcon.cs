/*
 * Shows an icon on this object's UITexture. SetIconById resets the shader and records the id. The
 * ids -1 and -2 clear the texture, and other ids go with the UITexture to the ResourceLoader
 * singleton, fetched on first use, through the call for that icon type. MakePerfect sizes the
 * texture to its pixel size, then scales it.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class PlantIcon : MonoBehaviour
{
	ResourceLoader m_loader = null;
    public int m_iconId = -1;

	void Awake()
	{
	}

    public void MakePerfect(float scale)
    {
        UITexture sprite = gameObject.GetComponent<UITexture>();
        if (sprite != null)
        {
            sprite.MakePixelPerfect();
            // Only x and y are scaled; z keeps the value MakePixelPerfect set.
            sprite.transform.localScale = new Vector3(sprite.transform.localScale.x * scale, sprite.transform.localScale.y * scale, sprite.transform.localScale.z);
        }
    }
	
	public void SetIconById(Globe.ICON_TYPE type, int id)
	{
		if (m_loader == null)
		{
			m_loader = ResourceLoader.getInstance();
		}

        UITexture sprite = gameObject.GetComponent<UITexture>();
        sprite.shader = Shader.Find("Unlit/Transparent Colored");

        // m_iconId keeps the last requested id, including the special values -1 and -2.
        m_iconId = id;
        if (id == -1)
        {
            sprite.shader = Shader.Find("Unlit/Transparent Colored");
            sprite.mainTexture = null;
        }
        else if (id == -2)
        { 
            //iconid如果为-2在管线上，为透明图片加裁剪
            sprite.shader = Shader.Find("Unlit/Transparent Colored (AlphaClip)");
            sprite.mainTexture = null;
        }
        else if (type == 0)
        {
            m_loader.getIconById(id, sprite);
        }
        else if (type == Globe.ICON_TYPE.ICON_TYPE_SKILL)
        {
            m_loader.getIconById(id, sprite);
        }
        else if (type == Globe.ICON_TYPE.ICON_TYPE_ITEM)
        {
            m_loader.getIconById(id, sprite);
        }
        else if (type == Globe.ICON_TYPE.ICON_TYPE_PLAYER)
        {
            m_loader.getPlayerIconById(id, sprite);
        }
        else if (type == Globe.ICON_TYPE.ICON_TYPE_PLAYER_PORTRAIT)
        {
            m_loader.getPlayerPortraitById(id, sprite);
        }
        else if (type == Globe.ICON_TYPE.ICON_TYPE_NPC_PORTRAIT)
        {
            m_loader.getNPCPortraitById(id, sprite);
        }
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	GameObject GetGameObject()
	{
		return gameObject;
	}
}
