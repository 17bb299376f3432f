/// <summary>
/// What a level marker stands for: where a leaf may be placed, or where the goal may be.
/// </summary>
public enum ItemsE {
	Leaf,
	Goal
}
