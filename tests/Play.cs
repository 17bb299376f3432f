using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;

// Loads the example's scenes and plays them as a player would.
static class Play {
	public static StringWriter Output;

	public static void Load(int scene, int seed = 1, int ponds = 0) {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "pond-tests", Guid.NewGuid() + ".txt");
		if (ponds > 0) PlayerPrefs.SetInt("PondC", ponds);
		Console.SetOut(Output = new StringWriter());
		// Every request stays on this machine, unless the banner test has pointed it at its server.
		if (HttpClient.DefaultProxy is not WebProxy) HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
		UnityEngine.Random.seed = seed;
		Engine.QuitRequested = false;
		Scenes.Register();
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	// Loads the pond and taps Start, then waits for the menu to fade out.
	public static GameScript Game(int seed = 1) {
		Load(1, seed);
		Tap(Get<StartMeny>("Start menu").StartButton.transform.position);
		Engine.Run(1.5f);
		return Get<GameScript>("Game");
	}

	// A tap on a point of the pond, turned into screen pixels as GH maps them back.
	public static void Tap(Vector3 p) => Engine.Tap(
		(p.x + GH.MouseStartPos.x) / (GH.NewScreenPos.x + GH.MouseStartPos.x) * Screen.width,
		(p.y + GH.MouseStartPos.y) / (GH.NewScreenPos.y + GH.MouseStartPos.y) * Screen.height);

	public static GameObject Object(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
	public static T Get<T>(string name) => Object(name).GetComponent<T>();
	public static bool Shown(Component c) => c.gameObject.activeInHierarchy && c.renderer.enabled;
}
