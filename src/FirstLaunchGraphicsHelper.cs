/*
 * On the first launch on a machine, picks a graphics quality preset from the GPU name and stores
 * it in the local-only settings file. A saved flag in that file makes later launches return early.
 * After saving the preset, it raises the shared int settings event with the preset's key.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Settings;
using UnityEngine;

public class FirstLaunchGraphicsHelper : MonoBehaviour
{
    #region Parameters

    /// <summary>
    /// Lowercase substrings of GPU names that receive the lowest preset.
    /// </summary>
    private static List<string> lowGraphicsFlags = new List<string>()
    {
        "intel",
        "amd radeon graphics",
        "amd radeon(tm) graphics",
        "amd radeon (tm) graphics"
    };

    private bool initalized = false;

    #endregion

    #region Core Methods

    void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        string checkKey = "firstLaunchOnThisPC";

        bool firstLaunch = true;
        // A missing key counts as a first launch; a stored true would also run detection again.
        if (ES3.KeyExists(checkKey, SaveUtility.LOCALONLY_settingsFilename.GetPath()))
        {
            firstLaunch = ES3.Load<bool>(checkKey, SaveUtility.LOCALONLY_settingsFilename.GetPath());
        }

        if (!firstLaunch)
        {
            return;
        }

        // The flag is written before detection, so detection does not run again on later launches
        // even if the rest of this method fails.
        ES3.Save(checkKey, false, SaveUtility.LOCALONLY_settingsFilename.GetPath());
        int settingValue = 2;

        string settingName = "graphicsQualityPreset";
        string gpuName = SystemInfo.graphicsDeviceName.ToLowerInvariant();
        Debug.Log("FIRST LAUNCH - DETERMINING SETTINGS!");
        Debug.Log($"GPU: {gpuName}");

        // Matching is by substring on the lowercased name, so "intel(r) uhd graphics 620" contains
        // "intel" and gets preset 0; any other name keeps 2.
        if (lowGraphicsFlags.Any(flag => gpuName.Contains(flag)))
        {
            settingValue = 0;
        }

        ES3.Save(settingName, settingValue, SaveUtility.LOCALONLY_settingsFilename.GetPath());
        // Raises the shared int settings event with this key so listeners can react to the new
        // value.
        SettingsBinder<int>.dataWrittenGlobal.Invoke(settingName);
    }

    #endregion
}
