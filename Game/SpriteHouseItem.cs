using UnityEngine;

public class SpriteHouseItem : MonoBehaviour {
	
	/*-------------------public属性-----------------*/
	public GameObject goSpriteHouse ;
	public GameObject goSpriteAttribute ;
	public GameObject goTab ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens the manage view for one pet. The state must be set here so that BackButton knows which
	/// views to restore.
	/// </summary>
	void OnClick()
	{
		goSpriteHouse.SetActiveRecursively ( false ) ;
		goTab.SetActiveRecursively ( true ) ;
		goSpriteAttribute.SetActiveRecursively ( true ) ;
		SpriteHouseManager.state = SpriteHouseManager.STATE.SPRITE_MANAGE ;
	}
}
