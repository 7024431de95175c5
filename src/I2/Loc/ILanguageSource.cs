/*
 * Declares three contracts: parameter lookup by name, access to a language source's data, and
 * loading Unity assets from bundles.
 */
using System;

namespace I2.Loc
{
	public interface ILocalizationParamsManager
    {
        string GetParameterValue(string Param);
    }

    public interface ILanguageSource
    {
		LanguageSourceData SourceData { get; set; }
    }

    public interface IResourceManager_Bundles
	{
		UnityEngine.Object LoadFromBundle (string path, Type assetType);
	}
}
