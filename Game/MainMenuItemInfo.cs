/*
 * Tags a 3D object with the key string the click raycast reads.
 */
using UnityEngine;

public class MainMenuItemInfo : MonoBehaviour 
{
    public string m_itemInfo;
}
