/*
 * Owns the single highlight-step overlay, creating it from its prefab on first show and reusing it
 * until DestroyGuideStep tears it down. CheckNextGuideEnd ends the whole guide when the current
 * step is the last one. UIGuideStepLayer calls it before destroying the overlay on a valid click.
 */
using UnityEngine;

public class GuideStepManager
{
	private UIGuideStepLayer m_guideStepLayer;

	private static GuideStepManager instance;

	public static GuideStepManager getInstance()
	{
		if(instance == null)
		{
			instance = new GuideStepManager();
		}
		return instance;
	}

	public void ShowGuideStep(string clickRect, string tipContent, System.Collections.Generic.List<Camera>cameraList, int dialogDirection)
	{
		if(m_guideStepLayer == null)
		{
			GameObject go = CommonFunc.CreateGameObjectByPath("Prefab/Common/Guide/UIGuideStepLayer", null, new Vector3(100, 0, 0));
            m_guideStepLayer = go.gameObject.GetComponent<UIGuideStepLayer>();
		}
		m_guideStepLayer.SetInfo(clickRect, tipContent, cameraList, dialogDirection);
	}

	public void CheckNextGuideEnd()
	{
		if(GuideManager.getInstance().NextStepIsOver())
		{
			GuideManager.getInstance().EndGuid();
		}
	}

	public void DestroyGuideStep()
	{

		if(m_guideStepLayer)
		{

			m_guideStepLayer.destroy();
			m_guideStepLayer = null;
		}
	}
}
