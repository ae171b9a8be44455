/*
 * Adds a BattleNPC component at runtime and loops it through the battle animations. Start plays
 * the selected animation once and leaves m_Playing false, so the first Update starts the cycle.
 * Each cycle plays idle, attack, defense, dead and skill, waiting each clip's returned length plus
 * 0.1 s, then clears the flag so Update starts the next cycle.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(PlantAnimation))]
[RequireComponent(typeof(Animation))]
public class animationTest : MonoBehaviour {

    private BattleNPC m_BattleCharacter;
    private bool m_Playing;
    /// <summary>
    /// Read only once, in Start, for the first animation played.
    /// </summary>
    public BattleConfig.CharacterAnimation m_CurrectAnimation = BattleConfig.CharacterAnimation.Idel;
    private BattleConfig.CharacterAnimation m_LastAnimation = BattleConfig.CharacterAnimation.Idel;
	
	// Use this for initialization
	void Start () 
    {
        // The component is added here rather than required, so every Start adds a new BattleNPC.
        m_BattleCharacter = gameObject.AddComponent<BattleNPC>();
        m_BattleCharacter.playAnimation(m_CurrectAnimation);
        m_Playing = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!m_Playing)
        {
            m_Playing = true;
            StartCoroutine(playAllAnimation());
        }
	}

    IEnumerator playAllAnimation()
    {
        // 待机
        float time = m_BattleCharacter.playAnimation(BattleConfig.CharacterAnimation.Idel);
        // 物理
        yield return new WaitForSeconds(time + 0.1f);
        time = m_BattleCharacter.playAnimation(BattleConfig.CharacterAnimation.Attack);

        yield return new WaitForSeconds(time + 0.1f);
        time = m_BattleCharacter.playAnimation(BattleConfig.CharacterAnimation.Defense);
        // 死亡
        yield return new WaitForSeconds(time +0.1f);
        time = m_BattleCharacter.playAnimation(BattleConfig.CharacterAnimation.Dead);

        yield return new WaitForSeconds(time + 0.1f);
        // 奥义技
        time = m_BattleCharacter.playAnimation(BattleConfig.CharacterAnimation.Skill);

        // For example, a 1.2 s skill clip holds for 1.3 s before the flag is cleared.
        yield return new WaitForSeconds(time + 0.1f);
        m_Playing = false;
    }
}
