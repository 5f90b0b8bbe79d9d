/*
 * Bloom blend choice: Screen stores as 0, Add as 1.
 */
namespace UnityStandardAssets.ImageEffects
{
public enum BloomScreenBlendMode {
	Screen = 0,
	Add = 1,
}
}
