/*
 * Keeps at most one task-complete tip: showTip destroys the previous one before loading a new
 * copy.
 */
using UnityEngine;

public class TaskCompleteTip : MonoBehaviour 
{
	private static GameObject tipObj;
	public static void showTip()
	{
		if(tipObj != null)
		{
			Destroy(tipObj);
			tipObj = null;
		}
		tipObj = (GameObject)Instantiate(Resources.Load("Prefab/Common/TaskCompleteTip/TaskCompleteTip"));
	}
}
