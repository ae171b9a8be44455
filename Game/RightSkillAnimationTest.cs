/*
 * When it starts, it sets the extended resource path and takes the RightSkillWidget that
 * RequireComponent places on the object. It then runs a coroutine that calls showSkill eight
 * times, two seconds apart. Each call pairs an id from 6001 to 6008 with a second id from 8001 to
 * 8008 and passes the same text.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(RightSkillWidget))]
public class RightSkillAnimationTest : MonoBehaviour 
{

	// Use this for initialization
    private RightSkillWidget m_right;
    void Start()
    {
        GlobalConfig.getInstance().setExtendResPath("D:/PlantWarRes");
        m_right = GetComponent<RightSkillWidget>();
        StartCoroutine(playAnimation());
    }

    IEnumerator playAnimation()
    {
        m_right.showSkill(6001, 8001, "技能啊技能");

        // The first call runs in the Start frame, and the last comes 14 seconds later, after seven
        // two-second waits.
        yield return new WaitForSeconds(2);
        m_right.showSkill(6002, 8002, "技能啊技能");

        yield return new WaitForSeconds(2); 
        m_right.showSkill(6003, 8003, "技能啊技能");

        yield return new WaitForSeconds(2); 
        m_right.showSkill(6004, 8004, "技能啊技能");

        yield return new WaitForSeconds(2); 
        m_right.showSkill(6005, 8005, "技能啊技能");

        yield return new WaitForSeconds(2);
        m_right.showSkill(6006, 8006, "技能啊技能");

        yield return new WaitForSeconds(2);
        m_right.showSkill(6007, 8007, "技能啊技能");

        yield return new WaitForSeconds(2);
        m_right.showSkill(6008, 8008, "技能啊技能");
    }
}
