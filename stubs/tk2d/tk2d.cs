// Stand-in for 2D Toolkit (tk2d): sprites keep their id, colour and scale, and the host gives each
// its size; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int spriteId;
	// The sprite's size at scale 1, as its sprite collection would give it.
	public Vector2 size;

	// Local bounds, centred on the sprite.
	public Bounds GetBounds() => new Bounds(Vector3.zero, new Vector3(size.x * scale.x, size.y * scale.y, 0));
}

public class tk2dAnimatedSprite : tk2dSprite {
	// Each clip's length in seconds, as its animation would give it.
	public List<float> clipLengths = new List<float>();
	float left;
	public bool Playing => left > 0;
	public void Play(int clipId) => left = clipLengths[clipId];
	void Update() {
		if (left > 0) left -= Time.deltaTime;
	}
}

public class tk2dCamera : MonoBehaviour {
	public int nativeResolutionWidth = 960;
	public int nativeResolutionHeight = 640;

	// The native area fitted into the screen and centred: the native size plus the margin on one side.
	public Vector2 ScaledResolution {
		get {
			float fit = Math.Min(Screen.width / (float)nativeResolutionWidth, Screen.height / (float)nativeResolutionHeight);
			return new Vector2((Screen.width / fit + nativeResolutionWidth) / 2, (Screen.height / fit + nativeResolutionHeight) / 2);
		}
	}
}

public class tk2dCameraAnchor : MonoBehaviour {}
