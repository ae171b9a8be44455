/*
 * Pages a grid view left and right across four pages, with an indicator for the current page. Each
 * arrow click adds a TweenPosition to the view's Grid child, sliding it by one gridWidth. Further
 * clicks are ignored until TweenFinish removes that tween.
 */
using UnityEngine;

public class Switch : MonoBehaviour {
    
    public GameObject m_indicator;
    public GameObject m_view;

    private GameObject m_viewGrid;
    public int index = 0;
    public float gridWidth = 0.0f;

    private TweenPosition m_tPos;
	void Start () {
        m_viewGrid = m_view.transform.FindChild("Grid").gameObject;
        switchIndicator();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnLeftClick()
    {
        if (index == 0) return;
        if (m_tPos != null) return;

        switchView(1);
        --index;
        switchIndicator();
    }

    void OnRightClick()
    {
        if (index == 3) return;
        if (m_tPos != null) return;

        switchView(-1);
        ++index;
        switchIndicator();
    }

    void switchIndicator()
    {
        if (m_indicator == null)
        {
            return;
        }

        // Expects the indicator to have at least four children, each with "On" and "Off" children.
        for (int i = 0; i < 4; i++)
        {
            if (i == index)
            {
                m_indicator.transform.GetChild(i).FindChild("On").gameObject.active = true;
                m_indicator.transform.GetChild(i).FindChild("Off").gameObject.active = false;
            }
            else
            {
                m_indicator.transform.GetChild(i).FindChild("On").gameObject.active = false;
                m_indicator.transform.GetChild(i).FindChild("Off").gameObject.active = true;
            }
        }
    }

    void switchView(int direct)
    {
        m_tPos = m_viewGrid.AddComponent<TweenPosition>();
        m_tPos.callWhenFinished = "TweenFinish";
        m_tPos.eventReceiver = gameObject;
        // Runs before index changes, so the tween starts from the current page: with gridWidth 400
        // and index 1, a right click moves x from -400 to -800.
        m_tPos.from.x = ( - index) * gridWidth;
        m_tPos.to.x = m_tPos.from.x + direct * gridWidth;
    }
    
    void TweenFinish()
    {
        Destroy(m_tPos);
        m_tPos = null;
    }
}
