/*
 * Plays a one-shot legacy clip named "buff", with its sound, on a buff effect object that starts
 * hidden. The object needs an Animation component holding that clip, and BuffAnimation supplies
 * the sound id.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BuffAnimation))]
public class BattleBuff : MonoBehaviour {
	
	private BuffAnimation m_BuffAnimation = null;
	
	void Awake()
	{
		animation.Stop();
		animation["buff"].wrapMode = WrapMode.Once;
		
		m_BuffAnimation = GetComponent<BuffAnimation>();
	}
	
	// Use this for initialization
	void Start () {
		gameObject.SetActiveRecursively(false);
	}
	
	public float playAnimationWithDelay(float delay)
	{
		// Only the root is activated now, and playAnimation activates the children once the delay
		// has passed. The returned clip length excludes the delay.
		gameObject.active = true;
		StartCoroutine(delayPlayAnimation(delay));
		
		return animation["buff"].length;
	}
	
	IEnumerator delayPlayAnimation(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		playAnimation();
	}
	
	public float playAnimation()
	{
		gameObject.SetActiveRecursively(true);
		
		// Stopping first makes a repeated call restart the clip from its beginning.
		animation.Stop();
		
		float animationTime = animation["buff"].length;
		
		animation["buff"].wrapMode = WrapMode.Once;
		
		animation.Play("buff");
		
		playBuffSound();
		
		return animationTime;
	}
	
	void playBuffSound()
	{
		SoundPlayer.getInstance().playSoundEffectById(m_BuffAnimation.Buff_Sound);
	}
}
