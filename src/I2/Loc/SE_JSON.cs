/*
 * Declares spreadsheet update modes and term types; both start at zero, so None and Text are the
 * default values.
 */
using UnityEngine;
using I2.Loc.SimpleJSON;
using System;
using Debug = UnityEngine.Debug;


namespace I2.Loc
{
	public enum eSpreadsheetUpdateMode
	{
		None,
		Replace,
		Merge,
		AddNewTerms,
	}

	public enum eTermType
	{
		Text,
		Font,
		Texture,
		AudioClip,
		GameObject,
		Sprite,
		Material,
		Child,
		Mesh,
		TextMeshPFont,
		Object,
		Video
	}
}
