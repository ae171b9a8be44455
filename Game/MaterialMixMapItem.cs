/*
 * Holds the name label and icon texture of one material map node.
 */
using UnityEngine;

public class MaterialMixMapItem : MonoBehaviour {

	public UILabel m_name;
	public UITexture m_icon;
}
