/*
 * Shows the matchup animation for a pair of family ids 1-8. The nested switch sends the pair to
 * showLeftRestrain or showRightRestrain, or to neither.
 */
using UnityEngine;
using System.Collections;

public class FamilyEffectWidget : MonoBehaviour
{
	public UISprite UI_LeftFamily;
	public UISprite UI_RightFamily;
	public UISprite UI_Arrow;
	
	private int m_LeftFamily;
	private int m_RightFamily;
	
	public void showFamilyEffect(int leftFamily, int rightFamily){
		// Stored so the coroutines can build the "Battle_Nature_" sprite names after this call
		// returns.
		m_LeftFamily = leftFamily;
		m_RightFamily = rightFamily;
		// Reading the table: 1 beats 5, 2 beats 6, 3 beats 7, 5 beats 2, 6 beats 3 and 7 beats 1.
		// Family 4 beats every other id, and 8 beats all but 4. For example, left 1 against right
		// 7 runs showRightRestrain, while left 1 against right 2, equal families and unknown ids
		// show nothing.
		switch(leftFamily){
			case 1:
				switch(rightFamily){
					case 5:
						StartCoroutine(showLeftRestrain());
					break;
					case 4:
					case 7:
					case 8:
						StartCoroutine(showRightRestrain());
					break;
					default:
					break;
				}
				break;
			case 2:
				switch(rightFamily){
					case 6:
						StartCoroutine(showLeftRestrain());
					break;
					case 4:
					case 5:
					case 8:
						StartCoroutine(showRightRestrain());
					break;
					default:
					break;
				}
				break;
			case 3:
				switch(rightFamily){
					case 7:
						StartCoroutine(showLeftRestrain());
					break;
					case 4:
					case 6:
					case 8:
						StartCoroutine(showRightRestrain());
					break;
					default:
					break;
				}
				break;
			case 4:
				switch(rightFamily){
					case 1:
					case 2:
					case 3:
					case 5:
					case 6:
					case 7:
					case 8:
					StartCoroutine(showLeftRestrain());
					break;
					default:
					break;
				}
				break;
			case 5:
				switch(rightFamily){
					case 2:
						StartCoroutine(showLeftRestrain());
					break;
					case 1:
					case 4:
					case 8:
						StartCoroutine(showRightRestrain());
					break;
					default:
					break;
				}
				break;
			case 6:
				switch(rightFamily){
					case 3:
						StartCoroutine(showLeftRestrain());
					break;
					case 2:
					case 4:
					case 8:
						StartCoroutine(showRightRestrain());
					break;
					default:
					break;
				}
				break;
			case 7:
				switch(rightFamily){
					case 1:
						StartCoroutine(showLeftRestrain());
					break;
					case 3:
					case 4:
					case 8:
						StartCoroutine(showRightRestrain());
					break;
					default:
					break;
				}
				break;
			case 8:
				switch(rightFamily){
					case 1:
					case 2:
					case 3:
					case 5:
					case 6:
					case 7:
						StartCoroutine(showLeftRestrain());
					break;
					case 4:
						StartCoroutine(showRightRestrain());
					break;
					default:
					break;
				}
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// The left icon pops in first: it scales from zero back to its pixel-perfect size over 0.2 s.
	/// After 0.1 s the arrow fades in and slides 20 units back to its resting spot from the left.
	/// After another 0.2 s the right icon pops in. Everything hides after 1.6 s in total.
	/// </summary>
	private IEnumerator showLeftRestrain(){
		UI_LeftFamily.gameObject.SetActiveRecursively(true);
		UI_LeftFamily.spriteName = "Battle_Nature_"+m_LeftFamily;
		UI_LeftFamily.MakePixelPerfect();
		// The scale is read after MakePixelPerfect so that the tween grows the icon to its natural
		// size.
		Vector3 scale = UI_LeftFamily.transform.localScale;
		UI_LeftFamily.transform.localScale = Vector3.zero;
		TweenScale.Begin(UI_LeftFamily.gameObject,0.2f,scale);
		yield return new WaitForSeconds(0.1f);
		UI_Arrow.gameObject.SetActiveRecursively(true);
		UI_Arrow.spriteName = "Battle_Image_4";
		UI_Arrow.alpha = 0.0f;
		Vector3 pos = UI_Arrow.transform.localPosition;
		UI_Arrow.transform.localPosition = new Vector3(pos.x-20,pos.y,pos.z);
		TweenAlpha.Begin(UI_Arrow.gameObject,0.2f,255.0f);
		TweenPosition.Begin(UI_Arrow.gameObject,0.2f,pos);
		yield return new WaitForSeconds(0.2f);
		UI_RightFamily.gameObject.SetActiveRecursively(true);
		UI_RightFamily.spriteName = "Battle_Nature_"+m_RightFamily;
		UI_RightFamily.MakePixelPerfect();
		Vector3 scale2 = UI_RightFamily.gameObject.transform.localScale;
		UI_RightFamily.transform.localScale = Vector3.zero;
		TweenScale.Begin(UI_RightFamily.gameObject,0.2f,scale2);
		yield return new WaitForSeconds(1.3f);
		UI_LeftFamily.gameObject.SetActiveRecursively(false);
		UI_RightFamily.gameObject.SetActiveRecursively(false);
		UI_Arrow.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Mirrors showLeftRestrain. The right icon pops in first, and the arrow uses its own sprite
	/// and slides in from 20 units to the right.
	/// </summary>
	private IEnumerator showRightRestrain(){
		UI_RightFamily.gameObject.SetActiveRecursively(true);
		UI_RightFamily.spriteName = "Battle_Nature_"+m_RightFamily;
		UI_RightFamily.MakePixelPerfect();
		Vector3 scale = UI_RightFamily.transform.localScale;
		UI_RightFamily.transform.localScale = Vector3.zero;
		TweenScale.Begin(UI_RightFamily.gameObject,0.2f,scale);
		yield return new WaitForSeconds(0.1f);
		UI_Arrow.gameObject.SetActiveRecursively(true);
		UI_Arrow.spriteName = "Battle_Image_6";
		UI_Arrow.alpha = 0.0f;
		Vector3 pos = UI_Arrow.transform.localPosition;
		UI_Arrow.transform.localPosition = new Vector3(pos.x+20,pos.y,pos.z);
		TweenAlpha.Begin(UI_Arrow.gameObject,0.2f,255.0f);
		TweenPosition.Begin(UI_Arrow.gameObject,0.2f,pos);
		yield return new WaitForSeconds(0.2f);
		UI_LeftFamily.gameObject.SetActiveRecursively(true);
		UI_LeftFamily.spriteName = "Battle_Nature_"+m_LeftFamily;
		UI_LeftFamily.MakePixelPerfect();
		Vector3 scale2 = UI_LeftFamily.gameObject.transform.localScale;
		UI_LeftFamily.transform.localScale = Vector3.zero;
		TweenScale.Begin(UI_LeftFamily.gameObject,0.2f,scale2);
		yield return new WaitForSeconds(1.3f);
		UI_LeftFamily.gameObject.SetActiveRecursively(false);
		UI_RightFamily.gameObject.SetActiveRecursively(false);
		UI_Arrow.gameObject.SetActiveRecursively(false);
	}
	
	public void hideFamilyEffect(){
		// Hides the three sprites at once. It does not stop a coroutine that is still running.
		UI_LeftFamily.gameObject.SetActiveRecursively(false);
		UI_RightFamily.gameObject.SetActiveRecursively(false);
		UI_Arrow.gameObject.SetActiveRecursively(false);
	}
}
