/*
 * Steps the sprite house screens back one level on click: it hides the panel that matches the
 * static SpriteHouseManager state and writes the parent state back. The next click then continues
 * from that parent state.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
	
	/*-------------------public属性---------------------*/
	public GameObject goSpriteHouse ;
	public GameObject goSpriteManage ;
	public GameObject goEvolution ;
	public GameObject goSkillDescription ;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		switch ( SpriteHouseManager.state )
		{
			case SpriteHouseManager.STATE.SPRITE_HOUSE :
				break ;
			
			case SpriteHouseManager.STATE.SPRITE_MANAGE :
				goSpriteManage.SetActiveRecursively ( false ) ;
				goSpriteHouse.SetActiveRecursively ( true ) ;
				
				SpriteHouseManager.state = SpriteHouseManager.STATE.SPRITE_HOUSE ;
				break ;
			
			// Evolution and skill description sit over the manage panel, so only the overlay is
			// hidden and the manage panel stays shown.
			case SpriteHouseManager.STATE.SPRITE_EVOLUTION :
				goEvolution.SetActiveRecursively ( false ) ;
				
				SpriteHouseManager.state = SpriteHouseManager.STATE.SPRITE_MANAGE ;
				break ;
			
			case SpriteHouseManager.STATE.SPRITE_SKILL_DESCRIPTION :
				goSkillDescription.SetActiveRecursively ( false ) ;
				
				SpriteHouseManager.state = SpriteHouseManager.STATE.SPRITE_MANAGE ;
				break ;
				
			default :
				break ;
		}
	}
}
