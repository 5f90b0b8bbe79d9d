/*
 * Names common shader texture slots, plus Other, as a serializable enum.
 */
namespace DCM{
	[System.Serializable]	
	public enum CommonShaderProperties {
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,
		_ParallaxMap,
		Other
	}
}
