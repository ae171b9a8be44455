/*
 * Label and icon references for one PvP opponent slot, filled by MatchLayer.
 */
using UnityEngine;

public class MatchPlayerItem : MonoBehaviour {
    public UILabel m_level;
    public UILabel m_nickName;
    public PlantIcon m_playerIcon;
    public UILabel m_rank;
    public UISlicedSprite m_rankBg;
}
