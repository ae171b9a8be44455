/*
 * Guide NPC speech panel that stays in LayerManager's special layer from Start to OnDestroy and
 * shows a portrait with text.
 */
using UnityEngine;

public class UIGuideLayer : MonoBehaviour {
	public PlantIcon m_npcIcon;
	public UILabel m_content;

	public void Start()
	{
        LayerManager.getInstance().addSpecialLayer(gameObject);
		
	}

    public void OnDestroy()
    {
		LayerManager.removeSpecialLayer(gameObject);
    }

	public void SetInfo(int npcId, string content)
	{
		// npcId 0 stands for the player, whose own head icon is shown with MakePerfect 1.3; any
		// other id is an NPC portrait with 1.2.
		if(npcId == 0)
		{
			npcId = UserData.getInstance().getPlayerInfo().headIcon;
			m_npcIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER_PORTRAIT, npcId);
            m_npcIcon.MakePerfect(1.3f);
		}
		else
		{
			m_npcIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_NPC_PORTRAIT, npcId);
            m_npcIcon.MakePerfect(1.2f);
		}

		m_content.text = content;
	}
    
    public void destroy()
    {
        Destroy(gameObject);
    }

}
