using UnityEngine;
using UnityEngine.UI;

namespace GARRITIX
{
	/// <summary>
    /// The most common shader names are in this enum, but add more if needed.
    /// </summary>
    [System.Serializable]
	public enum CommonShaderProperties
	{
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,
		_ParallaxMap,
		/// <summary>
		/// Unity saves enum fields as integers, so inserting names earlier shifts saved values.
		/// </summary>
		Other
	}
}
