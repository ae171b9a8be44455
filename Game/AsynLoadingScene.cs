using UnityEngine;
using System.Collections;

public class AsynLoadingScene : MonoBehaviour {
	
	AsyncOperation async;
	// Use this for initialization
	void Start () {
		StartCoroutine(loadScene());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The scene name must be set in AsynLoadingSceneInfo.loadName before this object starts.
	/// </summary>
	IEnumerator loadScene()
	{
		async = Application.LoadLevelAsync(AsynLoadingSceneInfo.loadName);
		yield return async;

	}
}
