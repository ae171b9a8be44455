using UnityEngine;
using TaltaNex.Communion;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
