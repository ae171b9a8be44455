using UnityEngine;

/// <summary>
/// Settings of a plant model, set on its prefab: the effect objects of each clip, the delay before
/// an attack hits, the model's own camera, the hp bar anchor and the sound ids. BattleNPC,
/// LoginPlantAnimation and ManagePlantModel play the clips on the model's Animation.
/// </summary>
public class PlantAnimation : MonoBehaviour
{
	public GameObject[] Idle_Effect_Objects;
	public GameObject[] Attack_Effect_Objects;
	public GameObject[] Defense_Effect_Objects;
	public GameObject[] Dead_Effect_Objects;
	public GameObject[] Skill_Effect_Objects;
	
	/// <summary>
	/// Seconds from the start of the attack clip until the hit lands.
	/// </summary>
	public float Attack_Prelude;
	
	public Camera CameraAnchorPoint;
	public GameObject HpBarAnchorPoint;
	
	public int Sound_Attack_Id;
	public int Sound_Dead_Id;
}
