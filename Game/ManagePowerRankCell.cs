/*
 * Fills one combat-power row: rank, plant name, and the fighting capacity passed as a string to an
 * AtlasNum display.
 */
using UnityEngine;

// 千斤团--战斗力
public class ManagePowerRankCell : MonoBehaviour {
    public UILabel rankNum;
    public UILabel plantName;
    public AtlasNum powerNum;

    public void initPowerRankCell(CombatPowerDarenInfo info)
    {
        rankNum.text = info.rank + string.Empty;
        plantName.text = info.plantName;
        powerNum.SetValue(info.fightingCapacity + string.Empty);
    }
}
