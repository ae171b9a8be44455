/*
 * Labels for the player's own rank, remaining challenges and extra-challenge diamond cost.
 */
using UnityEngine;

public class MatchPlayerLayerInfo : MonoBehaviour {
    public UILabel m_myRank;
	public UILabel m_leftTimes;
	public UILabel m_costDiamonds;
}
