// Example host: loads the intro and runs frames at a fixed step from typed commands, one a line:
// tap X Y (screen pixels from the bottom left), key space, wait SECONDS, show, quit. A number on
// the command line seeds the random numbers, so that a typed session plays the same each time.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		if (args.Length > 0) UnityEngine.Random.seed = int.Parse(args[0]);
		Scenes.Register();
		Engine.LoadScene(0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try {
				switch (w[0]) {
					case "tap": Engine.Tap(Number(w[1]), Number(w[2])); break;
					case "key" when w[1] == "space": Engine.Press(KeyCode.Space); break;
					case "wait": Engine.Run(Number(w[1])); break;
					case "show": Engine.Frame(); Show(); break;
					case "quit": return;
					default: throw new FormatException();
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("commands: tap X Y, key space, wait SECONDS, show, quit");
			}
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// Each visible sprite, and the banner's texture; then the markers that the editor would draw.
	public static void Show() {
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.renderer != null && g.renderer.enabled)) {
			Vector3 p = g.transform.position;
			var s = g.GetComponent<tk2dSprite>();
			if (s == null)
				Console.WriteLine($"{g.name} at ({p.x:F0}, {p.y:F0}) texture {g.renderer.material.mainTexture?.name}");
			else if (s.color.a > 0)
				Console.WriteLine($"{g.name} at ({p.x:F0}, {p.y:F0}) id {s.spriteId} alpha {s.color.a:F2} scale {s.scale.x:F2}");
		}
		foreach (var (shape, center, _, color) in Engine.DrawGizmos())
			Console.WriteLine($"marker {shape} at ({center.x:F0}, {center.y:F0}) {ColorName(color)}");
	}

	static string ColorName(Color c) => c.r > 0.5f ? (c.g > 0.5f ? "white" : "red") : (c.g > 0.5f ? "green" : "black");
}
