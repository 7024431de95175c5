/*
 * Declares combinable power-of-two language data flags and plural categories Zero through Plural.
 */
using UnityEngine;

namespace I2.Loc
{
	public enum eLanguageDataFlags
	{
		DISABLED		= 1 << 0,
		KEEP_LOADED		= 1 << 1,
		NOT_LOADED		= 1 << 2,
	}

	public enum ePluralType
	{
		Zero,
		One,
		Two,
		Few,
		Many,
		Plural
	}
}
