/*
 * Holds UI references for plant skill panels. A shared base has the name, description, icon and
 * level. An unlock variant adds diamond and skill-book labels. An update variant resets its
 * pay-type group on enable and stores the chosen pay type.
 */
using UnityEngine;
using TaltaNex.Communion;

public class PlantBaseSkillInfo : MonoBehaviour
{
	public UILabel m_skillName;
	public UILabel m_skillDesc;
	public PlantIcon m_icon;
	public UILabel m_tipInfo;
	public UILabel m_levelLabel;
	
	public int m_skillId = 0;
	public int m_level = 0;
	public GameObject[] m_skillOperateType;
	public UILabel m_operatorTipInfo;
	public UILabel m_title;
}

public class PlantSkillUnlockInfo : PlantBaseSkillInfo
{
	public UILabel m_diamondNum;
	public UILabel m_consumeSkillBookInfo;
	public GameObject[] m_payType;
}

public class PlantSkillUpdateInfo : PlantBaseSkillInfo
{
	public int m_payType;
	public MenuGroup m_group;
	public UILabel m_coinNum;
	public UILabel m_diamondNum;
	
	void OnEnable()
	{
		m_group.Reset();
	}
	
	void Start()
	{
		m_group.Reset();
	}
	
	void SetPayType(int idx)
	{
		m_payType = idx;
	}
}
