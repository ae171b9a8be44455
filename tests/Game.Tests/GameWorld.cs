// The program as the job tests drive it: the servers' stand-in on a loopback port the tests pick (the server names
// the code uses reach it through a proxy setting, not /etc/hosts), a fresh device folder, the scenes the start
// registers, and the text screen's commands typed as a player types them.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

public static class GameWorld
{
	public static readonly int Port;
	public static readonly string ServerData;

	static GameWorld()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string root = Path.Combine(Path.GetTempPath(), "gameworld-" + Guid.NewGuid().ToString("N"));
		ServerData = Path.Combine(root, "server");
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data"), "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(ServerData, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "data"), file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
			// the sample data's server ports become the one port the tests picked
			if (copy.EndsWith(".json")) File.WriteAllText(copy, Regex.Replace(File.ReadAllText(copy), @"(""port"": |:)(8020|8021|8022|6667)\b", "${1}" + Port));
		}
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(root, "device"));
		WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Port, true);
		new Thread(() => ServersStandIn.Main(new[] { ServerData, Port.ToString() })) { IsBackground = true }.Start();
		// the first request (the resource check) must find the stand-in listening
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < 20)
		{
			try { new TcpClient("127.0.0.1", Port).Dispose(); break; }
			catch (SocketException) { Thread.Sleep(50); }
		}
		Program.RegisterScenes();
	}

	// before any test makes a request: the proxy is read when the first one is made
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Start() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GameWorld).TypeHandle);

	/// <summary>Loads a scene as the game does (the level changes at the end of the frame).</summary>
	public static void Load(string scene)
	{
		CommonFunc.LoadNewLevel(scene);
		Until(() => Application.loadedLevelName == scene);
		PlayerLoop.RunFrame();
	}

	/// <summary>Types the text screen's commands (send, type, wait in game time).</summary>
	public static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	/// <summary>Runs frames until done() holds, for at most the given real seconds (server replies take real time).</summary>
	public static bool Until(Func<bool> done, int seconds = 20)
	{
		Stopwatch clock = Stopwatch.StartNew();
		do
		{
			PlayerLoop.RunFrame();
			Thread.Sleep(2);
		}
		while (!done() && clock.Elapsed.TotalSeconds < seconds);
		return done();
	}

	public static GameObject Find(string path) => GameObject.Find(path);

	/// <summary>The login scene as a returning player sees it, then the platform login and the zone list.</summary>
	public static void Login()
	{
		Load("LoginScene");
		Run("send InitGame LogoEnd");
		Until(() => Find("InitGame/UI_StartGameBtn") != null);
		Run("send InitGame/UI_StartGameBtn OnClick");
		Until(() => Find("ChooseServer(Clone)/UI_NewTourButton") != null);
	}

	/// <summary>A new user from the login to the main menu: role, story, first plant, enter game; each test
	/// starts from the state the servers' stand-in gives at login.</summary>
	public static void ToMainMenu()
	{
		Login();
		Run("send ChooseServer(Clone)/UI_NewTourButton OnClick", "type ChooseRole(Clone)/UI_NickInput Tester", "send ChooseRole(Clone) OnCreatRoleClick");
		Until(() => Find("Story(Clone)") != null);
		for (int i = 0; i < 7; i++) Run("wait 1.1", "send Story(Clone)/m_NextGuideButton OnClick");   // the button shows a second into each clip
		Run("send ChoosePlant(Clone) StartGame");
		Until(() => Application.loadedLevelName == "MainMenuScene" && Find("MainMenuUI") != null);
		// the main menu asks for the continue-login award behind the waiting overlay
		Run("wait 1");
		Until(() => Find("Waiting(Clone)") == null);
	}
}
