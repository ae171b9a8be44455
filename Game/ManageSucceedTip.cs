using UnityEngine;

/// <summary>
/// Manage succeed tip.
/// </summary>
public class ManageSucceedTip : MonoBehaviour {

	/// <summary>
	/// The left plant info.
	/// </summary>
	public PlantIcon L_plantIcon;
	public UILabel L_plantLv;
	public UILabel L_plantName;
	public UILabel L_plantHp;
	public UILabel L_plantAttack;
	public UILabel L_plantDefence;
	public UILabel L_plantPo;
	public UILabel L_plantBo;
	
	/// <summary>
	/// The right plant info.
	/// </summary>
	public PlantIcon R_plantIcon;
	public UILabel R_plantLv;
	public UILabel R_plantName;
	public UILabel R_plantHp;
	public UILabel R_plantAttack;
	public UILabel R_plantDefence;
	public UILabel R_plantPo;
	public UILabel R_plantBo;
	
	// Use this for initialization
	void Start () {
		hideSelf();
	}
	
	/// <summary>
	/// Inits the succeed tip.
	/// </summary>
	/// <param name='leftInfo'>
	/// Left info.
	/// </param>
	/// <param name='rightInfo'>
	/// Right info.
	/// </param>
	public void initSucceedTip(PlayerPlantDetailInfo leftInfo, PlayerPlantDetailInfo rightInfo)
	{
		// Sound effect 16 is played every time the tip opens.
		SoundPlayer.getInstance().playSoundEffectById(16);
		
		L_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_CHARACTER, leftInfo.plantIconId);
		L_plantLv.text = "LV."+leftInfo.plantLevel;
		L_plantName.text = leftInfo.nickName;
		L_plantHp.text = ""+leftInfo.plantQualityInfo.plantHp;
		L_plantAttack.text = ""+leftInfo.plantQualityInfo.plantAttack;
		L_plantDefence.text = ""+leftInfo.plantQualityInfo.plantDefence;
		// Weaken-armor and crit are shown as percentages; the raw value is printed with a percent
		// sign.
		L_plantPo.text = leftInfo.plantQualityInfo.plantWeakenArmor+"%";
		L_plantBo.text = leftInfo.plantQualityInfo.plantCrit+"%";
		
		R_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_CHARACTER, rightInfo.plantIconId);
		R_plantLv.text = "LV."+rightInfo.plantLevel;
		R_plantName.text = rightInfo.nickName;
		R_plantHp.text = ""+rightInfo.plantQualityInfo.plantHp;
		R_plantAttack.text = ""+rightInfo.plantQualityInfo.plantAttack;
		R_plantDefence.text = ""+rightInfo.plantQualityInfo.plantDefence;
		R_plantPo.text = rightInfo.plantQualityInfo.plantWeakenArmor+"%";
		R_plantBo.text = rightInfo.plantQualityInfo.plantCrit+"%";
		
		showSelf();
	}
	
	/// <summary>
	/// Shows the self.
	/// </summary>
	public void showSelf()
	{
		gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Hides the self.
	/// </summary>
	public void hideSelf()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Raises the exit clicked event.
	/// </summary>
	void OnExitClicked(GameObject go)
	{
		hideSelf();
	}
}
