/*
 * Shows one loading overlay with a random tip. ShowLoading builds the prefab once into a static
 * slot and adds it as a top layer. HideLoading removes, destroys and clears it, so extra Show
 * calls before a Hide add nothing. Start hides the tip and frame when the tip list is null.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
    private static GameObject m_LoadingGo = null;
    public UILabel m_tipContent;
    public UISlicedSprite m_tipFrame;
    void Start()
    {
        System.Collections.Generic.List<tips> tips = PersistenceGameData.getInstance().getFunctionTips();
        if (tips != null)
        {
            m_tipContent.gameObject.SetActiveRecursively(true);
            m_tipFrame.gameObject.SetActiveRecursively(true);
            // Random.Range with int bounds excludes the upper one, so the index falls in 0 to
            // Count - 1.
            int sortIndex = Random.Range(0, tips.Count);
            m_tipContent.text = tips[sortIndex].tip_content;
            SetTipContentStyle(m_tipContent.text);
        }
        else
        {
            m_tipContent.gameObject.SetActiveRecursively(false);
            m_tipFrame.gameObject.SetActiveRecursively(false);
        }

    }

    /// <summary>
    /// tip 有半角和全角的情况
    /// </summary>
    /// <param name="text"></param>
    private void SetTipContentStyle(string text)
    {
        int stringLength = CommonFunc.GetTextLength(text);

        // Over 50 width units, the label is left-aligned in a fixed wide frame. Otherwise it is
        // centred and the frame grows by 11.5 per unit plus 60; for example, length 20 gives width
        // 290.
        if (stringLength > 50)
        {
            m_tipContent.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
            m_tipContent.gameObject.transform.localPosition = new Vector3(-286f, -150f, 0f);
            m_tipFrame.gameObject.transform.localScale = new Vector3(622f, 100f, 1f);
        }
        else
        {
            m_tipContent.GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;
            m_tipContent.gameObject.transform.localPosition = new Vector3(0f, -150f, 0f);
            m_tipFrame.gameObject.transform.localScale = new Vector3(stringLength * 11.5f + 60f,70, 1f);
        }
    }
	public static void ShowLoading()
	{
		if (m_LoadingGo == null)
		{
			m_LoadingGo = CommonFunc.CreateGameObjectByPath("Prefab/Common/Loading/Loading",null, new Vector3(10000f, 0, -20f));
            LayerManager.getInstance().addTopLayer(m_LoadingGo);
		}
	}	
	
	public static void HideLoading()
	{
        if (m_LoadingGo)
		{
            LayerManager.removeTopLayer(m_LoadingGo);
			Object.Destroy(m_LoadingGo);
			m_LoadingGo = null;
		}
	}    
}
