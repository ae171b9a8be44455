// The start: does the engine's part. Registers each scene that the code loads with its root scripts, loads
// LogoScene and runs the player loop with a text screen read from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Runs without a display: each input line drives one command and one frame, so the game
	/// advances only as commands arrive, apart from wait.
	/// </summary>
	static void Main()
	{
		// Scenes are registered before the first LoadLevel, so LogoScene and every scene loaded
		// later are already known to SceneRegistry by name.
		RegisterScenes();
		PlayerLoop.RealTime = true;
		Application.LoadLevel("LogoScene");
		// One frame runs before any input is read, so the first screen command already sees the
		// loaded logo scene.
		PlayerLoop.RunFrame();
		string line;
		// The loop stops when the application quits, when standard input ends and ReadLine returns
		// null, or when Command returns false for quit.
		while (!Application.isQuitting && (line = Console.ReadLine()) != null && Command(line)) { }
	}

	public static void RegisterScenes()
	{
		SceneRegistry.Register("LogoScene", typeof(LogoSceneManager), typeof(DontDestoryMe));
		SceneRegistry.Register("LoginScene", """{ "InitGame": { "InitGame": { "UI_StartGameBtn": { "UIButtonMessage": { "target": "", "functionName": "onLoginClicked" } } } } }""", typeof(LoginSceneManager), typeof(InitGame), typeof(BackQuitApp));
		SceneRegistry.Register("LoadingScene", typeof(AsynLoadingScene), typeof(LoadingScene), typeof(Loading));
		SceneRegistry.Register("MainMenuScene", typeof(MainMenuSceneManager), typeof(MainMenuUI), typeof(MenuMenu3DOnClick), typeof(MainMenuRotate), typeof(ElasticMenuWidget), typeof(BackKey));
		SceneRegistry.Register("InstanceScene", """{ "WorldMapUI": { "WorldMapUI": { "UI_InstanceBtns": [ { "UIButtonMessage": { "target": "", "functionName": "OnInstanceGroupClick" } }, { "UIButtonMessage": { "target": "", "functionName": "OnInstanceGroupClick" } } ] } }, "InstanceMap": { "active": false, "InstanceMap": { "InstanceBtns": [ { "UIButton": {}, "UIInstanceBtnWidget": { "target": "", "functionName": "OnInstanceClicked" } }, { "UIButton": {}, "UIInstanceBtnWidget": { "target": "", "functionName": "OnInstanceClicked" } }, { "UIButton": {}, "UIInstanceBtnWidget": { "target": "", "functionName": "OnInstanceClicked" } }, { "UIButton": {}, "UIInstanceBtnWidget": { "target": "", "functionName": "OnInstanceClicked" } } ] } }, "StageMap": { "active": false, "StageMap": { "UI_ModeBtns": [ { "UIModeBtnWidget": { "Mode": 1, "eventReceiver": "", "functionName": "onModeChange" } }, { "UIModeBtnWidget": { "Mode": 2, "eventReceiver": "", "functionName": "onModeChange" } } ], "UI_StageBtns": [ { "UIButton": {}, "UIStageBtnWidget": { "eventReceiver": "", "functionName": "onStageChange" } }, { "UIButton": {}, "UIStageBtnWidget": { "eventReceiver": "", "functionName": "onStageChange" } }, { "UIButton": {}, "UIStageBtnWidget": { "eventReceiver": "", "functionName": "onStageChange" } }, { "UIButton": {}, "UIStageBtnWidget": { "eventReceiver": "", "functionName": "onStageChange" } }, { "UIButton": {}, "UIStageBtnWidget": { "eventReceiver": "", "functionName": "onStageChange" } } ], "UI_QuickBattleBtn": { "UIButtonMessage": { "target": "", "functionName": "onQuickBattleClicked" } } } } }""", typeof(InstanceSceneManager), typeof(WorldMapUI), typeof(InstanceMap), typeof(StageMap));
		SceneRegistry.Register("BattleScene", """{ "BattleSceneManager": { "BattleSceneManager": { "UI_Battle": { "BattleUI": { "UI_Skip_Btn": { "UIButtonMessage": { "target": "", "functionName": "OnSkipClick" } } } } } } }""", typeof(BattleSceneManager));
		SceneRegistry.Register("SettleScene", """{ "SettleSceneManager": { "SettleSceneManager": { "UI_PveWinSettle": { "PVEWinUI": { "UI_Plants": [ {}, {}, {}, {}, {} ], "UI_Awards": [ {}, {} ] } }, "UI_PvpWinSettle": { "PVPWinUI": { "UI_Award": {} } } } } }""", typeof(SettleSceneManager));
		SceneRegistry.Register("MatchScene", typeof(MatchMainLayer));
		SceneRegistry.Register("ShopEntry", typeof(ShopEntry));
		SceneRegistry.Register("RankEntry", typeof(RankEntry));
		SceneRegistry.Register("SpriteHouseScene", typeof(SpriteHouseMainLayer));
		SceneRegistry.Register("PlantScene", """{ "UIPlantLayer": { "UIPlantLayer": { "m_modifyPlantName": { "ModifyPlantName": {} }, "m_group": { "MenuGroup": { "m_Target": "", "m_CallbackName": "OnTabChange", "m_MenuGroup": [ { "MenuGroupItem": { "m_menuGroup": "m_group", "m_index": 0 } }, { "MenuGroupItem": { "m_menuGroup": "m_group", "m_index": 1 } } ] } } } } }""", typeof(UIPlantLayer));
		SceneRegistry.Register("GuideDialogScene", typeof(UIGuideDialogBg), typeof(GuideDialogOnClick));
		// GoldScene is registered by name alone, with no scripts and no text.
		SceneRegistry.Register("GoldScene");
	}

	/// <summary>One line of the text screen; false on quit.</summary>
	public static bool Command(string line)
	{
		// At most three words are kept, and the third keeps its inner spaces. For example, "type
		// Root/Name hello world" gives the text "hello world", and "drag Root/Knob 10 -5" gives
		// "10 -5" for the drag branch to split.
		string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		// A blank line does nothing and runs no frame.
		if (w.Length == 0) return true;
		// The second word is looked up for every command, so wait and key also try it as a path.
		// Those branches come before the null check and ignore the result.
		GameObject go = w.Length > 1 ? Find(w[1]) : null;
		// quit returns before any frame runs. screen, wait and key are tested ahead of the object
		// check because they need no object.
		if (w[0] == "quit") return false;
		else if (w[0] == "screen") Screen();
		else if (w[0] == "wait" && w.Length > 1) PlayerLoop.RunSeconds(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
		else if (w[0] == "key" && w.Length > 1) Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
		else if (go == null) Console.WriteLine("no active object " + (w.Length > 1 ? w[1] : ""));
		else if (w[0] == "send" && w.Length > 2) Send(go, w[2]);
		else if (w[0] == "type" && go.GetComponent<UIInput>() != null) go.GetComponent<UIInput>().text = w.Length > 2 ? w[2] : "";
		else if (w[0] == "drag" && w.Length > 2)
		{
			// as NGUI does: press, drag by the delta, release
			string[] d = w[2].Split(' ');
			// With DontRequireReceiver, the press, drag and release reach objects that lack any of
			// these handlers without error. The delta is parsed with the invariant culture, so
			// decimals take a dot whatever the system locale.
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnDrag", new Vector2(float.Parse(d[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(d[1], System.Globalization.CultureInfo.InvariantCulture)), SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		}
		else Console.WriteLine("commands: screen | send PATH METHOD | type PATH TEXT | wait SECONDS | key NAME | drag PATH DX DY | quit");
		// Every command that reaches here advances exactly one frame, including an unknown command
		// and a missing object; wait runs its seconds first and then this frame.
		PlayerLoop.RunFrame();
		return true;
	}

	// an active object by path, as GameObject.Find; NAME[N] is the N-th (from 0) of the active objects of that name there
	static GameObject Find(string path)
	{
		// Without brackets, the path goes to GameObject.Find unchanged.
		if (!path.Contains('[')) return GameObject.Find(path);
		Transform t = null;
		foreach (string part in path.Split('/'))
		{
			// For "Panel/Button[2]", the part "Button[2]" gives the name "Button" and n = 2, so
			// the third active Button is taken. A part without brackets gives n = 0, the first
			// match.
			int n = part.EndsWith("]") ? int.Parse(part.Substring(part.LastIndexOf('[') + 1).TrimEnd(']')) : 0;
			string name = part.EndsWith("]") ? part.Substring(0, part.LastIndexOf('[')) : part;
			// The first part is matched against every transform in the scene, not only roots. Each
			// later part is matched only against the direct children of the previous match, since
			// enumerating a Transform yields its children.
			t = (t == null ? UnityEngine.Object.FindSceneObjectsOfType(typeof(Transform)).Cast<Transform>() : t.Cast<Transform>())
				.Where(x => x.name == name && x.gameObject.activeInHierarchy).Skip(n).FirstOrDefault();
			// Any part with too few active matches ends the search with null, which Command
			// reports as no active object.
			if (t == null) return null;
		}
		return t.gameObject;
	}

	// what a button's message does: the method on the object's scripts (declared in a base class too, private ones
	// too, as SendMessage finds it), with the object as its argument where it takes one
	static void Send(GameObject go, string method)
	{
		// Scripts are tried in GetComponents order, and the first one that has the method decides
		// the argument.
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = null;
			// Walks from the script's own class up through its bases, stopping before
			// MonoBehaviour. In each class it looks at declared instance methods of any access
			// that have this name and at most one parameter.
			for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null) continue;
			// The object itself is passed when the single parameter can hold a GameObject, as in
			// OnConfirmClicked(GameObject go). A parameterless method, or one whose parameter is
			// another type, gets null, and SendMessage makes the call.
			go.SendMessage(method, m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(go) ? go : null);
			// Returns after the first script that has the method, so the not-found line prints
			// only when no script has it.
			return;
		}
		Console.WriteLine("no script on " + go.name + " has " + method);
	}

	// the active objects' paths with their labels' text, sprites, inputs, sliders and buttons
	static void Screen()
	{
		// Prints one line for each active object in the scene, in the order FindSceneObjectsOfType
		// returns them.
		foreach (Transform t in UnityEngine.Object.FindSceneObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.gameObject.activeInHierarchy))
		{
			string path = t.name;
			// Prefixes parent names up to the root, giving a full slash-separated path of the kind
			// Find accepts.
			for (Transform p = t.parent; p != null; p = p.parent) path = p.name + "/" + path;
			// Each component adds at most one item: the first matching case of label, sprite,
			// input, slider or button message. Any other script adds its type name in brackets,
			// and Transform and other non-script components add nothing.
			string shown = string.Concat(t.GetComponents<Component>().Select(c =>
				c is UILabel l ? " label=\"" + l.text + "\"" : c is UISprite s ? " sprite=" + s.spriteName : c is UIInput i ? " input=\"" + i.text + "\"" :
				c is UISlider sl ? " slider=" + sl.sliderValue : c is UIButtonMessage b ? " button=" + b.functionName : c is MonoBehaviour ? " [" + c.GetType().Name + "]" : ""));
			Console.WriteLine(path + shown);
		}
	}
}
