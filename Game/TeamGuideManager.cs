/*
 * Creates the team guide overlay once and keeps it until HideGuideStep destroys it; further
 * ShowTeamGuide calls while it exists do nothing.
 */
using UnityEngine;

public class TeamGuideManager
{
	private UITeamGuideLayer m_teamGuideLayer;
	
	private static TeamGuideManager instance;
	
	public static TeamGuideManager getInstance()
	{
		if(instance == null)
		{
			instance = new TeamGuideManager();
		}
		return instance;
	}
	
	public void ShowTeamGuide()
	{
		if(m_teamGuideLayer == null)
		{
			GameObject go = CommonFunc.CreateGameObjectByPath("Prefab/Common/Guide/UITeamGuideLayer", null, new Vector3(100, 0, 0));
			m_teamGuideLayer = go.gameObject.GetComponent<UITeamGuideLayer>();
		}
	}

	public void HideGuideStep()
	{
		
		if(m_teamGuideLayer)
		{			
			m_teamGuideLayer.destroy();
			m_teamGuideLayer = null;
		}
	}
}
