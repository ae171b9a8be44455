/*
 * Sets a dialog button's label, and the attribute makes Unity add a UIButtonMessage to the same
 * object.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIButtonMessage))]
public class DialogBtnWidget : MonoBehaviour
{
    public UILabel btnText;
    
	public void showBtn(String benText)
    {
    	btnText.text = benText;		
    }
}
