/*
 * Two data-holder components that list the UI parts of a skill head entry and a skill icon entry.
 */
using UnityEngine;
using TaltaNex.Communion;

public class SkillHeadItem : MonoBehaviour
{
	public GameObject m_levelBg;
	public UILabel m_level;
	public GameObject m_lock;
	public PlantIcon m_skillIcon;
	public bool m_isLock;
	public int m_skillId;
}

public class SkillIconItem : MonoBehaviour
{
	public PlantIcon m_icon;
	public UILabel m_level;
}
