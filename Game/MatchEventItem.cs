/*
 * Holds the label for one PvP history line built by MatchLayer.
 */
using UnityEngine;

public class MatchEventItem : MonoBehaviour {
    public UILabel m_text;
}
