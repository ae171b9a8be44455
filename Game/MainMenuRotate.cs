using UnityEngine;

/// <summary>
/// Rotates the 3D camera round RoundCenter on horizontal drags and tells a short press apart from a
/// drag.
/// </summary>
public class MainMenuRotate : MonoBehaviour 
{
    /// <summary>
    /// A release whose summed drag is under 4 pixels counts as a tap.
    /// </summary>
    public static float MAX_ONCLICK = 4;
    public Camera m_main3dCamera;
    public float AngelPerScreen;
    private Vector2 m_totalDelta = new Vector2(0, 0);
    public Transform RoundCenter;
    /// <summary>
    /// Camera yaw limits in degrees, from +70 down to -45.
    /// </summary>
    public static float LeftAngle = 70.0f;
    public static float RightAngle = -45.0f;
    public MenuMenu3DOnClick m_3dOnClick;
    private float m_CurrectAngle = 0f;
	// Delay for m_isCanClick to false
	private float onClickTime;
	
	void Start () {
		onClickTime = Time.realtimeSinceStartup;
	}
    
	void Update () {
        // Tap permission lapses after 0.25 s so a stale tap cannot fire a raycast later.
        if (m_3dOnClick.m_isCanClick &&
			 Time.realtimeSinceStartup - onClickTime > 0.25f) {
            // According to OnPress, it keeps on isPress == true,
			// but seems not if the last click is a click (not pressed)
			// Therefore, it should be set to false here too.
			// Especially when looking around the whole main page.
			m_3dOnClick.m_isCanClick = false;
        }
    }

    void OnPress(bool isPress) {
        if (isPress) {
            m_totalDelta = new Vector2(0, 0);
            m_3dOnClick.m_isCanClick = false;
        } else {
            // Allows the raycast in MenuMenu3DOnClick only for a near-still release.
            if (m_totalDelta.magnitude < MAX_ONCLICK) {
                m_3dOnClick.m_isCanClick = true;
				// Remember how long is it clicked
				onClickTime = Time.realtimeSinceStartup;
            }
        }
    }

    void OnDrag(Vector2 delta) {
        // Drags with |x| up to 1 pixel are ignored, and do not add to the tap distance either.
        if (delta.x > 1.0f || delta.x < -1.0f) {
            // do nothing
        } else {
            return;
        }
        
        m_totalDelta = new Vector2(m_totalDelta.x + delta.x, m_totalDelta.y + delta.y);

        // Example: AngelPerScreen 90, 480-pixel width, 48-pixel drag gives 9 degrees.
        float deltAngel = AngelPerScreen * delta.x / Screen.width;
        float t = m_CurrectAngle;
        
        m_CurrectAngle = m_CurrectAngle + deltAngel;
        // Clamps and sends only the leftover angle to the edge so the camera stops exactly at the
        // limit.
        if (m_CurrectAngle > LeftAngle ) {
            m_CurrectAngle = LeftAngle;
            deltAngel = LeftAngle - t;
        }
        if (m_CurrectAngle < RightAngle) {
            m_CurrectAngle =  RightAngle;
            deltAngel =  RightAngle - t;
        }

        m_main3dCamera.transform.RotateAround(RoundCenter.position, Vector3.up, deltAngel);
    }
}
