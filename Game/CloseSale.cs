using UnityEngine;
using TaltaNex.Communion;

/// <summary>
/// Close button for the sale panel. It only deactivates mSale and does not destroy it.
/// </summary>
public class CloseSale : MonoBehaviour {
	public GameObject mSale;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void OnClick()
	{
	    mSale.SetActiveRecursively(false);
	}
}
