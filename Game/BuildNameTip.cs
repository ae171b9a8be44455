/*
 * Keeps six name labels pinned over points in the 3D scene. Each frame every label is projected to
 * its point's screen position, and it is hidden while the 3D camera is more than 120 units from
 * that point.
 */
using UnityEngine;

public class BuildNameTip : MonoBehaviour {
    public Camera m_3DCamera;
    public Camera m_2DCamera;
    public GameObject UI_TipPoint_10002;
    public GameObject UI_TipPoint_10003;
    public GameObject UI_TipPoint_10004;
    public GameObject UI_TipPoint_10005;
    public GameObject UI_TipPoint_10007;
    public GameObject UI_TipPoint_10008;
    public UISprite UI_Tip_10002;
    public UISprite UI_Tip_10003;
    public UISprite UI_Tip_10004;
    public UISprite UI_Tip_10005;
    public UISprite UI_Tip_10007;
    public UISprite UI_Tip_10008;


    private void Start () {
        // Scales the labels with screen height against a 480-pixel reference, reduced by 0.8. On a
        // 960-pixel screen the ratio is 960 / 480 * 0.8 = 1.6, so each label grows by 1.6.
        // Multiplying keeps the label's own scale as the base.
        float ratio = Screen.height / 480.0f * 0.8f;
        UI_Tip_10002.transform.localScale *= ratio;
        UI_Tip_10003.transform.localScale *= ratio;
        UI_Tip_10004.transform.localScale *= ratio;
        UI_Tip_10005.transform.localScale *= ratio;
        UI_Tip_10007.transform.localScale *= ratio;
        UI_Tip_10008.transform.localScale *= ratio;
        refreshAllTips ();
    }
	
	private void Update () {
        refreshAllTips ();
    }

    private void refreshAllTips () {
        refreshTip (UI_TipPoint_10002, UI_Tip_10002);
        refreshTip (UI_TipPoint_10003, UI_Tip_10003);
        refreshTip (UI_TipPoint_10004, UI_Tip_10004);
        refreshTip (UI_TipPoint_10005, UI_Tip_10005);
        refreshTip (UI_TipPoint_10007, UI_Tip_10007);
        refreshTip (UI_TipPoint_10008, UI_Tip_10008);
    }

    private void refreshTip (GameObject point, UISprite tip) {
        if (Vector3.Distance (m_3DCamera.gameObject.transform.position, point.transform.position) > 120.0f) {
            tip.gameObject.SetActiveRecursively (false);
        }
        else {
            tip.gameObject.SetActiveRecursively (true);
            // The screen point is in pixels, with camera depth as z, and is written unchanged into
            // the label's local position.
            Vector3 screenPos = m_3DCamera.WorldToScreenPoint (point.transform.position);
            tip.gameObject.transform.localPosition = screenPos;
        }
    }
}
