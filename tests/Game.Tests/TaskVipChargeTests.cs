using System;
using UnityEngine;
using Xunit;

public class TaskVipChargeTests
{
	const string Tasks = "QuestTask(Clone)/taskListManager", Dialog = Tasks + "/dialogManager";

	// a click on a list cell or button whose message the prefab points at another object: that object gets the message with the button
	static void Click(string target, string method, string button) => GameWorld.Find(target).SendMessage(method, GameWorld.Find(button));

	static void OpenFromMainMenu(string method)
	{
		GameWorld.ToMainMenu();
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null);
		GameWorld.Run("send MainMenuUI " + method);
	}

	[Fact]
	public void ExploreTask()
	{
		OpenFromMainMenu("OnQuestClicked");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find(Tasks + "/taskListGrid/TaskCell") != null);
		GameWorld.Run("screen");
		Click(Tasks, "OnTaskClicked", Tasks + "/taskListGrid/TaskCell");
		Console.WriteLine("---- after cell click");
		GameWorld.Run("screen");
		GameWorld.Run("send " + Dialog + " OnDialogClicked", "send " + Dialog + " OnDialogClicked");
		Console.WriteLine("---- after talk");
		GameWorld.Run("screen");
		string fn = GameWorld.Find(Dialog + "/optionButtonTransform").GetComponent<UIButtonMessage>().functionName;
		Click(Dialog, fn, Dialog + "/optionButtonTransform");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null, 5);
		Console.WriteLine("---- after accept");
		GameWorld.Run("screen");
		fn = GameWorld.Find(Dialog + "/optionButtonTransform").GetComponent<UIButtonMessage>().functionName;
		Click(Dialog, fn, Dialog + "/optionButtonTransform");
		GameWorld.Until(() => Application.loadedLevelName == "InstanceScene", 5);
		GameWorld.Run("wait 1");
		Console.WriteLine("---- after go " + Application.loadedLevelName);
		GameWorld.Run("screen");
	}

	[Fact]
	public void ExploreVip()
	{
		OpenFromMainMenu("OnVIPClicked");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("UIVIPLayer(Clone)/obj") != null && GameWorld.Find("UIVIPLayer(Clone)/obj").transform.childCount > 0);
		GameWorld.Run("screen");
		Click("UIVIPLayer(Clone)", "OnBuyDayCardButtonClick", "UIVIPLayer(Clone)/m_magicItem0/BuyButton");
		Console.WriteLine("---- after buy click");
		GameWorld.Run("screen");
		GameWorld.Run("send Dialog_Text(Clone) onTwoeClicked");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("Dialog_Text(Clone)") == null, 5);
		GameWorld.Run("wait 1");
		Console.WriteLine("---- after buy");
		GameWorld.Run("screen");
		Click("UIVIPLayer(Clone)", "OnBuyMonthCardButtonClick", "UIVIPLayer(Clone)/m_magicItem2/BuyButton");
		GameWorld.Run("send Dialog_Text(Clone) onTwoeClicked", "wait 1");
		Console.WriteLine("---- after charge");
		GameWorld.Run("screen");
	}

	[Fact]
	public void ExploreCharge()
	{
		OpenFromMainMenu("OnChargeClicked");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("ChargeScene(Clone)/chargeGrid/ChargeCellPrefab(Clone)") != null);
		GameWorld.Run("screen");
		Click("ChargeScene(Clone)", "OnChargeCellClicked", "ChargeScene(Clone)/chargeGrid/ChargeCellPrefab(Clone)");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null, 5);
		Console.WriteLine("---- after cell");
		GameWorld.Run("wait 1", "screen");
	}

	[Fact]
	public void ExploreActivity()
	{
		OpenFromMainMenu("OnActiveClicked");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null && GameWorld.Find("Activity(Clone)/m_ActivityParent/ActivityNode(Clone)") != null);
		GameWorld.Run("screen");
		Click("Activity(Clone)", "OnActivityItem", "Activity(Clone)/m_ActivityParent/ActivityNode(Clone)");
		Console.WriteLine("---- after item");
		GameWorld.Run("screen");
		Click("Activity(Clone)", "OnGetPrize", "Activity(Clone)/m_ActivityParent/ActivityNode(Clone)/m_get");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null, 5);
		Console.WriteLine("---- after get");
		GameWorld.Run("screen");
		GameWorld.Run("send Dialog_Text(Clone) onOneClicked");
		GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null, 5);
		Console.WriteLine("---- after close");
		GameWorld.Run("wait 1", "screen");
	}
}
