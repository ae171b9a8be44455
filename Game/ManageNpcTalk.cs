using UnityEngine;
using System;
using System.Collections.Generic;

public class ManageNpcTalk : MonoBehaviour
{
	public PlantIcon npcPortraitScript;
	public PlantIcon playerPortraitScript;

	public UILabel talkContentLabelScript;

	public Transform talkDialog;

	/// <summary>
	/// Replaced rather than added to by each initNpcTalk, so only the latest callback fires.
	/// </summary>
	private event NpcTalkDelegate npcTalkDidFinished;

	public UISprite continueIcon;

	/// <summary>
	/// Captured while still zero, so repeated init calls scale from the original.
	/// </summary>
	private Vector3 npcPortraitScale;
	private Vector3 playerPortraitScale;

	private List<task_detail> talkList;
	private int currentTalkIndex;

	private void Start()
	{
		LayerManager.getInstance().addSpecialLayer(  gameObject );
		TweenPosition tween = continueIcon.gameObject.AddComponent<TweenPosition>();
		tween.from = continueIcon.transform.localPosition;
		tween.to = continueIcon.transform.localPosition + new Vector3(0, 6, 0);
		tween.style = UITweener.Style.PingPong;
		tween.duration = 0.5f;
	}

	public void initNpcTalk(List<task_detail> talkListInfo, NpcTalkDelegate aDelegate)
	{
		npcTalkDidFinished = aDelegate;

		talkList = talkListInfo;

		if (playerPortraitScale == Vector3.zero)
		{
			playerPortraitScale = playerPortraitScript.transform.localScale;
		}
		playerPortraitScript.transform.localScale = playerPortraitScale * 1.2f;

		npcPortraitScript.transform.localRotation = new Quaternion(0, 180, 0, 0);
		if (npcPortraitScale == Vector3.zero)
		{
			npcPortraitScale = npcPortraitScript.transform.localScale;
		}
		npcPortraitScript.transform.localScale = npcPortraitScale * 1.2f;

		int playerPortraitId = UserData.getInstance().getPlayerInfo().headIcon;
		playerPortraitScript.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER_PORTRAIT, playerPortraitId);
		
		displayTalkProcess(0);
	}

	private void OnDialogClicked(GameObject go)
	{
		currentTalkIndex ++;
		displayTalkProcess(currentTalkIndex);
	}

	/// <summary>
	/// npc_id 0 hides the NPC portrait, shows the player and moves talkDialog to x = 188; any other
	/// id shows that NPC at x = 0.
	/// </summary>
	private void displayTalkProcess(int index)
	{
		if (talkList == null || talkList.Count == 0) 
		{
			Debug.Log("Talk List is empty");
			return;
		}

		if (index < talkList.Count)
		{
			task_detail detail = talkList[index];
			talkContentLabelScript.text = detail.context;
			
			int npcPortraitId = detail.npc_id;
			npcPortraitScript.gameObject.SetActiveRecursively(npcPortraitId != 0);

			playerPortraitScript.gameObject.SetActiveRecursively(npcPortraitId == 0);
			//主角立绘默认在显示的,现在npc_id用的是自动化表里的，获取失败是0
			float talkX = npcPortraitId == 0 ? 188 : 0;
			talkDialog.localPosition = new Vector3(talkX, talkDialog.localPosition.y, talkDialog.localPosition.z);

			if (npcPortraitId != 0)
			{
				npcPortraitScript.SetIconById(Globe.ICON_TYPE.ICON_TYPE_NPC_PORTRAIT, npcPortraitId);
			}
		}
		else
		{
			// The callback runs before the layer is removed and the object is destroyed.
			if(npcTalkDidFinished != null)
			{
				npcTalkDidFinished();
			}

			LayerManager.removeSpecialLayer(  gameObject  );

			Destroy(gameObject);
		}
	}
}
