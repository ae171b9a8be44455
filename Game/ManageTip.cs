/*
 * Shows a tip texture at full scale and destroys its own GameObject 2.5 seconds after Start,
 * cancelling the pending call if destroyed sooner.
 */
using UnityEngine;

public class ManageTip : MonoBehaviour 
{
	public UITexture tip;
	
	private float showTipTime = 2.5f;
	void Start () 
	{
		tip.gameObject.transform.localScale = Vector3.one;
		Invoke("dismissTip", showTipTime);
	}
	
	private void dismissTip()
	{
		Destroy(gameObject);	
	}
	
	void OnDestroy()
	{
		if(IsInvoking("dismissTip"))
		{
			CancelInvoke("dismissTip");
		}
	}
}
