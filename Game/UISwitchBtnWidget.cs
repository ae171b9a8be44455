/*
 * Toggle button that shows onSprite or offSprite according to SwitchOn. It forwards clicks to
 * eventReceiver by calling functionName through SendMessage. Sprites update only when SwitchOn is
 * assigned.
 */
using UnityEngine;

public class UISwitchBtnWidget : MonoBehaviour {
	
	public GameObject onSprite;
	public GameObject offSprite;
	
	
	public GameObject eventReceiver;
	public string functionName;
	
	bool m_switchOn;
	
	public bool SwitchOn {
		get {
			return this.m_switchOn;
		}
		set {
			m_switchOn = value;
			refreshBtnStatus();
		}
	}

	void OnClick () {
		// A click is ignored when the component is disabled, has no receiver or has an empty
		// function name.
		if (enabled && eventReceiver != null && functionName.Length > 0)
		{
			eventReceiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void refreshBtnStatus(){
		if(m_switchOn){
			// Either sprite may be unassigned, and that one is skipped.
			if(onSprite!=null)
				onSprite.SetActiveRecursively(true);
			if(offSprite!=null)
				offSprite.SetActiveRecursively(false);
		}else{
			if(onSprite!=null)
				onSprite.SetActiveRecursively(false);
			if(offSprite!=null)
				offSprite.SetActiveRecursively(true);
		}
	}
}
