using UnityEngine;

/// @cond EXCLUDE - exclude from generated documentation
/// <summary>
/// Serialized font data. Do not reconstruct this class manually. 
/// </summary>
[System.Serializable]
public class tk2dFontChar
{
	/// <summary>
	/// These fields are serialized, so renaming them loses saved font data.
	/// </summary>
	public Vector3 p0, p1;
	public Vector3 uv0, uv1;
	public bool flipped;
	public Vector2[] gradientUv;
	public float advance;
}
/// @endcond
