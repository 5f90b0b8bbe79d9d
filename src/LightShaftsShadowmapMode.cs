/// <summary>
/// Chooses whether the light-shaft shadowmap is Dynamic or Static.
/// </summary>
public enum LightShaftsShadowmapMode{
	Dynamic,
	Static
}
