using UnityEngine;

/// <summary>
/// Slowly spins the cloud object.
/// </summary>
public class CloudFlow : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Fixed step per frame, so the spin speed follows frame rate.
		transform.Rotate(0,0.005f,0);
	}
}
