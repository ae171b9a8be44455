/*
 * Forwards its award button click to the panel's GetAward by name.
 */
using UnityEngine;

public class ContinueLoginAwardNode : MonoBehaviour
{

    public GameObject ContinueLoginPanel;
    
    private void GetAwardButtonClick()
    {
        ContinueLoginPanel.SendMessage("GetAward");
    }
	
}
