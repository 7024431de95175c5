/*
 * Wraps the Steamworks client: startup, store overlay, stats reset, achievement toggles and
 * shutdown on quit. The static helpers call the Steam client that InitSteam starts. Every
 * app-specific call uses TARGET_APP_ID.
 */
using System;
using Steamworks;
using Steamworks.Data;
using UnityEngine;

public class SteamworksHelper : MonoBehaviour
{
    #region Parameters

    /// <summary>
    /// Names must equal the achievement API names in Steam, because matching uses ToString; the
    /// numeric values play no part in that match.
    /// </summary>
    public enum Achievement
    {
        None = 0,
        Boss_1_Win = 10,
        Boss_2_Win = 11,
        Boss_3_Win = 12,
        TrueVictory_Char1 = 20,
        TrueVictory_Char2 = 21,
        TrueVictory_Char3 = 22,
        Arrive_Dunes = 30,
        Mastery_Char1 = 40,
        Mastery_Char2 = 41,
        Mastery_Char3 = 42,
        Win_AllEclipse = 50,
        Win_Quickly = 51,
        Win_MaxEclipseLevel = 52,
        Remove_Runes_Ward = 60,
        Omen_100 = 61,
        Full_Board_Ash = 62,
        Full_Board_Shield = 63,
        Kill_With_Death_FullHealth = 64,
        Kill_DeathEnemy_WithoutDeath = 65,
        High_Damage_One_Turn = 66,
        Old_Gods_Wrath = 67,
        Draw_Many = 68,
        Play_Many_Gravel = 69,
        Defeat_Boss_1_HP = 70,
        Several_Card_Types = 71,
        Fully_Upgrade_Card = 72,
        Obtain_AstralGem = 100,
        Start_Eclipse = 101,
        Lose_Run = 102,
        BladeCollector = 103,
        KillShackledWithGravel = 104,
        Unshackled = 105

    }

    private const uint PLAYTEST_APP_ID = 0; // placeholder app id
    private const uint DEMO_APP_ID = 0; // placeholder app id
    private const uint RELEASE_APP_ID = 0; // placeholder app id

    /// <summary>
    /// Selects the app id for the restart check, initialisation and store overlay. As a const, it
    /// is fixed at compile time.
    /// </summary>
    public const uint TARGET_APP_ID = RELEASE_APP_ID;

    #endregion

    #region Core Methods

    public bool InitSteam()
    {
        // True means the game was not started through Steam and Steam will relaunch it, so this
        // instance quits.
        if (SteamClient.RestartAppIfNecessary(TARGET_APP_ID))
        {
            Application.Quit();
            return false; // Stop execution
        }

        // Already initialised, so Init is not called again.
        if (SteamClient.IsValid)
        {
            return true;
        }

        try
        {
            SteamClient.Init(TARGET_APP_ID, true); // True for asynchronous operation

            Debug.Log("Steam State: " + SteamClient.State);
            Debug.Log("Steam IsValid: " + SteamClient.IsValid);
            Debug.Log("Steam IsLoggedon: " + SteamClient.IsLoggedOn);
            Debug.Log($"Steam Build ID: {SteamApps.BuildId}");

            // The result reflects IsValid after Init rather than just the absence of an exception.
            return SteamClient.IsValid;
        }
        catch (Exception e)
        {
            // Any failure is logged and leads to the false below.
            Debug.LogException(e);
        }
        return false;
    }

    public static void OpenStorePageOverlay()
    {
        SteamFriends.OpenStoreOverlay(TARGET_APP_ID, OverlayToStoreFlag.None);
    }

    public static void Steamworks_ResetStats()
    {
        // Passing true also clears achievements; StoreStats sends the reset and
        // RequestCurrentStats reloads the values.
        SteamUserStats.ResetAll(true);
        SteamUserStats.StoreStats();
        SteamUserStats.RequestCurrentStats();
    }

    public static void Steamworks_SetAchievement(Achievement achievement, bool unlock = true)
    {
        if (achievement == Achievement.None)
        {
            return;
        }

        // There is no break, so every achievement whose identifier matches is updated.
        foreach (Steamworks.Data.Achievement unlockAchievement in SteamUserStats.Achievements)
        {
            if (achievement.ToString() != unlockAchievement.Identifier)
            {
                continue;
            }

            // With unlock false, an already earned achievement is cleared.
            if (unlock)
            {
                unlockAchievement.Trigger();
            }
            else
            {
                unlockAchievement.Clear();
            }
        }
    }
    #endregion

    #region Event Methods

    public void OnApplicationQuit()
    {
        Debug.Log("Application ending after " + Time.unscaledTime + " seconds");

        // Shuts down only when the client was initialised.
        if (SteamClient.IsValid)
        {
            Debug.Log("Starting Steam Shutdown");
            SteamClient.Shutdown();
        }
    }

    #endregion
}
