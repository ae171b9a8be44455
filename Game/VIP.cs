/*
 * Lets the player drag a shared horizontal list panel sideways and, on release, tweens it to a
 * snapped x position over 0.5 s. The panel and the step width are read from VIPGlobe's static
 * fields, which must be set before any drag.
 */
using UnityEngine;
using System.Collections;

public class Move : MonoBehaviour
{
    private Vector3 newLocal = new Vector3(0,0,0);
    void OnDrag(Vector2 delta)
    {
        // Only x follows the drag; y and z are forced to 0.
        VIPGlobe.ListPanel.transform.localPosition = new Vector3(VIPGlobe.ListPanel.transform.localPosition.x + delta.x, 0, 0);                
    }

    void OnPress(bool isPress)
    {  
        if (isPress == false)
        {               
            // The cast truncates toward zero. For example, with an offset of 300 and x of -500,
            // -640/300 becomes -2, giving -600+135 = -465.
            newLocal = new Vector3((int)((VIPGlobe.ListPanel.transform.localPosition.x - 140) / VIPGlobe.list_offset) * VIPGlobe.list_offset + 135, 0, 0);
            // A gap of half a step or more moves the target one step toward the panel. For
            // example, x -700 gives -465 first, and the gap of 235 ≥ 150 moves it to -765.
            if (Mathf.Abs(VIPGlobe.ListPanel.transform.localPosition.x - newLocal.x) >= VIPGlobe.list_offset / 2)
            {
               if (VIPGlobe.ListPanel.transform.localPosition.x >= newLocal.x)
               {
                   newLocal = new Vector3(newLocal.x + VIPGlobe.list_offset, 0, 0);
               }
               else
               {
                   newLocal = new Vector3(newLocal.x - VIPGlobe.list_offset, 0, 0);
               }
            }
            // Clamps the target; list_offset is an int, so offset/2 uses integer division.
            if (VIPGlobe.ListPanel.transform.localPosition.x > VIPGlobe.list_offset / 2)
            {
                newLocal = new Vector3(VIPGlobe.list_offset / 2, 0, 0);
            }
            if (VIPGlobe.ListPanel.transform.localPosition.x < -2340 )
            {
                newLocal = new Vector3(-2340, 0, 0);
            }
            Hashtable hashtable1 = new Hashtable();
            hashtable1.Add("position", newLocal);          
            hashtable1.Add("time", 0.5f);
            hashtable1.Add("islocal", true);
            iTween.MoveTo(VIPGlobe.ListPanel, hashtable1);
        }
    }
}

/// <summary>
/// Static state shared by every Move instance; ListPanel and list_offset must be set before
/// dragging starts.
/// </summary>
public class VIPGlobe
{
    public static GameObject ListPanel;
    public static int list_count;
    public static int list_currentIndex;
    public static int list_offset;
    public static int list_minIndex;
    public static string list_go_name;
}
