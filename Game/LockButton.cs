/*
 * A two-position toggle switch whose foreground knob slides across a background and snaps to one
 * end on release. Start hooks press and drag events, measures both widgets and sets the first knob
 * position. Reposition projects a screen point onto the switch's plane, and CenterOnPos turns it
 * into a 0–1 position. Update redraws the knob through ForceUpdate whenever that position changes,
 * and each release sends callbackName with isOpen to the target.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LockButton : MonoBehaviour
{
	public UISprite background;
	public UISprite foreground;
    public GameObject target;
	public float offsetX = 0.02f;

    public bool isOpen = true;

    //call target on release.
    public string callbackName = string.Empty;

    private float offsetY;
    private Bounds bgBounds;
    private Bounds fgBounds;
	private float m_size;

    private float m_min;

    private bool mIsDirty;
    private bool mMouseUp;
    private float indicatorPos;
    // Screen position of the foreground when pressed
    private Vector2 mScreenPos = Vector2.zero;

	/// <summary>
	/// The fraction is the local x minus m_min, over m_size. Only a release snaps it: below 0.5 it
	/// goes to 0 (open), otherwise to 1 (closed). mMouseUp is then cleared, so drag moves don't
	/// notify.
	/// </summary>
	void CenterOnPos (Vector2 localPos)
	{
        float nowpos = (localPos.x - m_min) / m_size;
        if (mMouseUp)
        {
            if (nowpos < 0.5f)
            {
                nowpos = 0;
                isOpen = true;
            }
            else
            {
                nowpos = 1;
                isOpen = false;
            }
            target.SendMessage(callbackName, isOpen);
            mMouseUp = false;
        }

		indicatorPos = nowpos;
        mIsDirty = true;
	}

    void Reposition(Vector2 screenPos)
	{
		// Calculate the plane made of background
		var plane  = new Plane(transform.rotation * Vector3.back, transform.position);
        float dist;

		// Calculate the point that is clicked on the plane
        Ray ray = NGUITools.FindCameraForLayer(gameObject.layer).ScreenPointToRay(screenPos);
		// A ray parallel to the plane gives no hit, and the knob position is left unchanged.
		if(!plane.Raycast(ray, out dist)) return;

		var localPos = transform.InverseTransformPoint(ray.GetPoint(dist));
		CenterOnPos(localPos);
	}

    void OnPressBackground (GameObject go, bool isPressed)
	{
        if (!isPressed)
        {
            mMouseUp = true;
	    	Reposition( UICamera.lastTouchPosition);
        }
	}
	void OnPressForeground (GameObject go, bool isPressed)
	{
		if (isPressed)
		{
			var bounds = NGUIMath.CalculateAbsoluteWidgetBounds(foreground.cachedTransform);
			// Stores the knob's screen centre at press time. Each drag adds the touch's total
			// delta to it, so the knob follows the finger from where it started.
			mScreenPos = UICamera.currentCamera.WorldToScreenPoint(bounds.center);
		}
        else
        {
            mMouseUp = true;
            Reposition(UICamera.lastTouchPosition);
        }
	}
	void OnDragForeground (GameObject go, Vector2 delta)
	{
        Reposition(mScreenPos + UICamera.currentTouch.totalDelta);
	}

	void Start ()
	{
		if (background != null && background.collider != null)
		{
		    UIEventListener bg = UIEventListener.Get(background.gameObject);
            bg.onPress += this.OnPressBackground;
		}
		if (foreground != null && foreground.collider != null)
		{
		    UIEventListener fg = UIEventListener.Get(foreground.gameObject);
			fg.onPress += this.OnPressForeground;
            fg.onDrag += this.OnDragForeground;
		}

		bgBounds = NGUIMath.CalculateRelativeInnerBounds(transform, background);
        fgBounds = NGUIMath.CalculateRelativeInnerBounds(transform, foreground);
        offsetY = (bgBounds.size.y - fgBounds.size.y) * 0.5f;
        // Travel length: with a background width of 100, a knob width of 40 and offsetX 0.02,
        // m_size is 60 × 0.96 = 57.6, and m_min is the background centre minus 28.8.
        m_size = (bgBounds.size.x - fgBounds.size.x) * (1 - offsetX*2);
        m_min = bgBounds.center.x - m_size * 0.5f;

        if (isOpen)
            indicatorPos = 0f;
        else
            indicatorPos = 1f;
		ForceUpdate();
	}

	// Up-date the slider transforms if something changes
	void Update () { if (mIsDirty) ForceUpdate(); }
	

    public void ForceUpdate()
    {
        mIsDirty = false;
        indicatorPos = Mathf.Clamp01(indicatorPos);

		// In that example the knob's x runs from 1.2 to 58.8: the 60-unit gap, inset by offsetX at
		// each end.
		foreground.cachedTransform.localPosition =
				new Vector3(indicatorPos * m_size + (bgBounds.size.x-fgBounds.size.x)*offsetX, offsetY, 0);

		if (indicatorPos < 0.999f && indicatorPos > 0.001f)
		{
			foreground.MakePixelPerfect();
		}
    }
}
