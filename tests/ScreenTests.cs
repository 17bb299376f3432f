/*
 * Sets up one scene with a 1024 by 768 native camera on a 1280 by 720 screen. It checks that a tap
 * at the screen centre maps to the pond centre (512, 384) and that the cursor glow follows a tap
 * at the corner.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests {
	[Fact]
	public void TapAtScreenCentreLandsAtCentreOfPond() {
		Engine.QuitRequested = false;
		Screen.width = 1280;
		Screen.height = 720;
		// Clearing replaces the scenes other tests registered, so LoadScene(0) builds only this
		// scene.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(() => {
			var camera = new GameObject("Camera");
			var native = camera.AddComponent<tk2dCamera>();
			native.nativeResolutionWidth = 1024;
			native.nativeResolutionHeight = 768;
			camera.AddComponent<GameHelper>();
			new GameObject("Cursor glow").AddComponent<FollowMouse>();
		});
		Engine.LoadScene(0);
		Engine.Tap(640, 360);
		Vector3 p = GH.GetMousePos(Input.mousePosition);
		Assert.Equal(512, p.x, 3);
		Assert.Equal(384, p.y, 3);
		Engine.Tap(0, 0);
		Vector3 glow = Engine.Objects.Single(g => g.name == "Cursor glow").transform.position;
		Assert.Equal(-GH.MouseStartPos.x, glow.x, 3);
		Assert.Equal((0f, -199f), (glow.y, glow.z));
		Assert.False(Engine.QuitRequested);
	}
}
