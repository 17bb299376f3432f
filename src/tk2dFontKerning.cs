/// @cond EXCLUDE - exclude from generated documentation
/// <summary>
/// Serialized font data. Do not reconstruct this class manually.
/// </summary>
[System.Serializable]
public class tk2dFontKerning
{
	/// <summary>
	/// These fields are serialized, so renaming them loses saved kerning data.
	/// </summary>
	public int c0, c1;
	public float amount;
}
/// @endcond
