// The start: does the engine's part. Registers each scene that the code loads with its root scripts, loads
// LogoScene and runs the player loop with a text screen read from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static void Main()
	{
		RegisterScenes();
		PlayerLoop.RealTime = true;
		Application.LoadLevel("LogoScene");
		PlayerLoop.RunFrame();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null && Command(line)) { }
	}

	public static void RegisterScenes()
	{
		SceneRegistry.Register("LogoScene", typeof(LogoSceneManager), typeof(DontDestoryMe));
		SceneRegistry.Register("LoginScene", typeof(LoginSceneManager), typeof(InitGame), typeof(BackQuitApp));
		SceneRegistry.Register("LoadingScene", typeof(AsynLoadingScene), typeof(LoadingScene));
		SceneRegistry.Register("MainMenuScene", typeof(MainMenuSceneManager), typeof(MainMenuUI), typeof(MenuMenu3DOnClick), typeof(MainMenuRotate), typeof(ElasticMenuWidget), typeof(BackKey));
		SceneRegistry.Register("InstanceScene", typeof(InstanceSceneManager), typeof(WorldMapUI), typeof(InstanceMap), typeof(StageMap));
		SceneRegistry.Register("BattleScene", typeof(BattleSceneManager));
		SceneRegistry.Register("SettleScene", typeof(SettleSceneManager));
		SceneRegistry.Register("MatchScene", typeof(MatchMainLayer));
		SceneRegistry.Register("ShopEntry", typeof(ShopEntry));
		SceneRegistry.Register("RankEntry", typeof(RankEntry));
		SceneRegistry.Register("SpriteHouseScene", typeof(SpriteHouseMainLayer));
		SceneRegistry.Register("PlantScene", typeof(UIPlantLayer), typeof(ModifyPlantName));
		SceneRegistry.Register("GuideDialogScene", typeof(UIGuideDialogBg), typeof(GuideDialogOnClick));
		SceneRegistry.Register("GoldScene");
	}

	/// <summary>One line of the text screen; false on quit.</summary>
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		GameObject go = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if (w[0] == "quit") return false;
		else if (w[0] == "screen") Screen();
		else if (w[0] == "wait" && w.Length > 1) PlayerLoop.RunSeconds(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
		else if (go == null) Console.WriteLine("no active object " + (w.Length > 1 ? w[1] : ""));
		else if (w[0] == "send" && w.Length > 2) Send(go, w[2]);
		else if (w[0] == "type" && go.GetComponent<UIInput>() != null) go.GetComponent<UIInput>().text = w.Length > 2 ? w[2] : "";
		else Console.WriteLine("commands: screen | send PATH METHOD | type PATH TEXT | wait SECONDS | quit");
		PlayerLoop.RunFrame();
		return true;
	}

	// what a button's message does: the method on the object's scripts, with the object as its argument where it takes one
	static void Send(GameObject go, string method)
	{
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length > 1) continue;
			go.SendMessage(method, m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(go) ? go : null);
			return;
		}
		Console.WriteLine("no script on " + go.name + " has " + method);
	}

	// the active objects' paths with their labels' text, sprites, inputs, sliders and buttons
	static void Screen()
	{
		foreach (Transform t in UnityEngine.Object.FindSceneObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.gameObject.activeInHierarchy))
		{
			string path = t.name;
			for (Transform p = t.parent; p != null; p = p.parent) path = p.name + "/" + path;
			string shown = string.Concat(t.GetComponents<Component>().Select(c =>
				c is UILabel l ? " label=\"" + l.text + "\"" : c is UISprite s ? " sprite=" + s.spriteName : c is UIInput i ? " input=\"" + i.text + "\"" :
				c is UISlider sl ? " slider=" + sl.sliderValue : c is UIButtonMessage b ? " button=" + b.functionName : c is MonoBehaviour ? " [" + c.GetType().Name + "]" : ""));
			Console.WriteLine(path + shown);
		}
	}
}
