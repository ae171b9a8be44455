/*
 * Lazily creates and holds the left and right NPC speech panels used by the guide, keeping at most
 * one side on screen. ShowGuideDialog destroys the opposite side's panel, instantiates its own
 * side's prefab if needed and fills it with the NPC and text. HideGuideDialog tears both panels
 * down.
 */
using UnityEngine;

public class GuideDialogManager
{

	public static GuideDialogManager instance;

	public UIGuideLayer m_guideLeftLayer;
	public UIGuideLayer m_guideRightLayer;

	public static GuideDialogManager getInstance()
	{
		if(instance == null)
		{
			instance = new GuideDialogManager();
		}
		return instance;
	}

	public void ShowGuideDialog(int npcId, int npcPos, string Content)
	{
		// npcPos 0 picks the left panel and 1 the right; any other value shows nothing and leaves
		// both panels as they were.
		if(npcPos == 0)
		{
			HideGuideRightDialog();
			if(m_guideLeftLayer == null)
			{
				GameObject go = CommonFunc.CreateGameObjectByPath("Prefab/Common/Guide/UIGuideDialogLeft", null, new Vector3(100, 0, 0));
				m_guideLeftLayer = go.GetComponent<UIGuideLayer>();
			}
			m_guideLeftLayer.SetInfo(npcId,Content);
		}
		else if(npcPos == 1)
		{
			HideGuideLeftDialog();
			if(m_guideRightLayer == null)
			{
				GameObject go = CommonFunc.CreateGameObjectByPath("Prefab/Common/Guide/UIGuideDialogRight", null, new Vector3(100, 0, 0));
				m_guideRightLayer = go.GetComponent<UIGuideLayer>();

			}
			m_guideRightLayer.SetInfo(npcId,Content);
		}
	}

	private void HideGuideLeftDialog()
	{
		if(m_guideLeftLayer)
		{
            m_guideLeftLayer.destroy();
			m_guideLeftLayer = null;
		}
	}
	private void HideGuideRightDialog()
	{
		if(m_guideRightLayer)
		{
            m_guideRightLayer.destroy();
			m_guideRightLayer = null;
		}
	}

	public void HideGuideDialog()
	{
		HideGuideLeftDialog();
		HideGuideRightDialog();
	}




}
