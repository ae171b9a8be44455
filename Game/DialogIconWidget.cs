/*
 * Loads an icon texture by id into the given texture and shows the count as "x" plus the number. A
 * count of zero hides the number label instead.
 */
using UnityEngine;

public class DialogIconWidget : MonoBehaviour
{
	public UITexture UI_Icon_Texture;
	public UILabel UI_Number;
	
	public void showIcon(int iconId, int number)
    {		
		Debug.Log("iconId=" + iconId);
        ResourceLoader.getInstance().getIconById(iconId, UI_Icon_Texture);
		
        if(number == 0)
        {
            UI_Number.gameObject.SetActiveRecursively(false);
        }
        else
        {
            UI_Number.text = "x" + number;
        }
    }
}
