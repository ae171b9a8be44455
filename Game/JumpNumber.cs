/*
 * Shows a floating HP change. Positive values are green with a "+" prefix, and zero or negative
 * values are red as they are. A critical hit adds a text suffix and draws at 1.5 scale instead of
 * 1.2. The number rises 2 units over 0.4 s, fades over 0.2 s after a 0.4 s delay, and destroys
 * itself at 0.8 s.
 */
using UnityEngine;
using System.Collections;

//add hp or sub hp
public class JumpNumber : MonoBehaviour
{
	public UILabel UI_NumLabel;
	
	public void initJumpNumber(int value, bool isCri)
	{
		string text;
		if(value>0)
		{
			UI_NumLabel.color = Color.green;
			text = "+"+value;
		}
		else
		{
			UI_NumLabel.color = Color.red;
			text = value+"";
		}
		if(isCri){
			text += " 暴击！";
			UI_NumLabel.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		}
		else{
			UI_NumLabel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);	
		}
		UI_NumLabel.text = text;
		iTween.MoveAdd(this.gameObject,new Vector3(0,2.0f,0),0.4f);
		Hashtable hash = new Hashtable();
		hash.Add("alpha",0);
		hash.Add("time",0.2);
		hash.Add("delay",0.4);
		iTween.FadeTo(this.gameObject,hash);
		StartCoroutine(onJumpNumberEnd(0.8f));
	}
	
	private IEnumerator onJumpNumberEnd(float wait)
	{
		yield return new WaitForSeconds(wait);
		Destroy(this.gameObject);
	}
}
