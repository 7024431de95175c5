/*
 * Reads two SaveUtility properties on Start and discards the results, so any work their getters do
 * happens at startup.
 */
using UnityEngine;

public class SaveDataPrewarmer : MonoBehaviour
{
    void Start()
    {
        _ = SaveUtility.metaProgressionData;
        _ = SaveUtility.compendiumSteampath;
    }
}
