/*
 * Static holder for the scene name that the loading scene loads asynchronously.
 */
using UnityEngine;

public class AsynLoadingSceneInfo : MonoBehaviour {
	
	public static string loadName;
}
