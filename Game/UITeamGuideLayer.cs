/*
 * Loops a tutorial finger hint on real time, so time scale doesn't affect it: press, slide between
 * two points, release, wait, repeat. It pushes itself as a special layer in Awake and pops in
 * OnDestroy; a click or destroy() removes it.
 */
using UnityEngine;


public class UITeamGuideLayer : MonoBehaviour {
	public UISprite m_Finger;
	private float mBeginTime;
	private FingerState fingerState;

	private enum FingerState
	{
		PressDown,
		MoveBegin,
		Moving,
		PressUp,
		Waiting
		
	}
	
	void StartFingerAnimation ()
	{
		mBeginTime = Time.realtimeSinceStartup;
		fingerState = FingerState.PressDown;
	}

	void Update()
	{
		// Between 0.5 and 0.8 seconds the sprite becomes Tutorial_Finger_2; after 1 second the
		// move begins, and 0.8 to 1 second changes nothing.
		if(fingerState == FingerState.PressDown)
		{
			if(Time.realtimeSinceStartup - mBeginTime > 0.5f &&
			   Time.realtimeSinceStartup - mBeginTime < 0.8f)
			{
				m_Finger.spriteName = "Tutorial_Finger_2";
			}
			else if(Time.realtimeSinceStartup - mBeginTime > 1f)
			{
				fingerState = FingerState.MoveBegin;
			}
		}
		else if(fingerState == FingerState.MoveBegin)
		{
			// A new tween is added each cycle and FingerMoveEnd destroys it, so components don't
			// pile up; the Moving state has no branch and waits for that callback.
			TweenPosition tween = m_Finger.gameObject.AddComponent<TweenPosition>();
			tween.from = new Vector3(125f,49f,0f);
			tween.to = new Vector3(-108f,-62f,0f);
			tween.style = UITweener.Style.Once;
			tween.duration = 1.5f;
			tween.delay = 0.3f;
			
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "FingerMoveEnd";
			fingerState = FingerState.Moving;
		}
		else if(fingerState == FingerState.PressUp)
		{
			if(Time.realtimeSinceStartup - mBeginTime > 0.2f &&
			   Time.realtimeSinceStartup - mBeginTime < 0.5f)
			{
				m_Finger.spriteName = "Tutorial_Finger_1";
			}
			else if(Time.realtimeSinceStartup - mBeginTime > 0.5f)
			{
				fingerState = FingerState.Waiting;
				mBeginTime = Time.realtimeSinceStartup;
			}
		}
		else if(fingerState == FingerState.Waiting)
		{
			if(Time.realtimeSinceStartup - mBeginTime > 0.5f)
			{
				mBeginTime = Time.realtimeSinceStartup;
				// Snaps back to the tween's start point before the next press.
				m_Finger.transform.localPosition = new Vector3(125f,49f,0f);
				fingerState = FingerState.PressDown;
			}
		}
	}
	void FingerMoveEnd (UITweener tweener)
	{
		Destroy(tweener);
		fingerState = FingerState.PressUp;
		mBeginTime = Time.realtimeSinceStartup;
	}


	void Awake()
	{
		StartFingerAnimation();
		LayerManager.getInstance().addSpecialLayer(gameObject);	
	}
	
	void OnDestroy()
	{
		LayerManager.removeSpecialLayer(gameObject);	
	}
	
	void OnClick(GameObject item)
	{
		Destroy(gameObject);
	}
	
	public void destroy()
	{
		Destroy(gameObject);
	}	
}
