/*
 * Publishes the player's status to Discord rich presence and mirrors it to Steam rich presence.
 * Awake creates a Discord client, sets its application id, attaches an error-level log callback
 * and connects. The static SetSmartRichPressence reads the active scene to decide between run and
 * menu text. It keeps a start timestamp that resets only when switching between those two states,
 * writes the Steam keys, and hands a RichPresenceArgs to SetRichPresence. SetRichPresence builds
 * the Discord activity and sends it. TryDisconnectDiscord clears the presence and disconnects on
 * destroy or quit.
 */
using System.Collections.Generic;
using RenreDor;
using RenreDor.SceneManagement;
using UnityEngine;
using Discord.Sdk;
using UnityEngine.SceneManagement;
using static Discord.Sdk.Client;
using Steamworks;
using I2.Loc;
using System;
using Sirenix.Utilities;

public class DiscordSocialManagaer : MonoBehaviour
{
    /// <summary>
    /// Discord application id set in the inspector; it must be applied before Connect.
    /// </summary>
    [SerializeField] private ulong clientId;
    /// <summary>
    /// Large-image key shown in Discord; replaced with the class image when a run starts and not
    /// reset when returning to the menu.
    /// </summary>
    private string curImage = "feldryn_focused";
    private Client client;
    private string codeVerifier;

    public static DiscordSocialManagaer Instance;

    /// <summary>
    /// Records which kind of screen the current timestamp belongs to, so repeated updates within
    /// one state keep the elapsed timer running.
    /// </summary>
    private enum RPState
    {
        None,
        Menu,
        Run
    }

    /// <summary>
    /// An empty state string means no state line is sent, and a startTimeStamp of 0 means no timer;
    /// platforms default to desktop only.
    /// </summary>
    [Serializable]
    public class RichPresenceArgs
    {
        public string state;
        public string details;
        public bool inParty;
        public string partyID;
        public string joinSecret;
        public ulong startTimeStamp;

        public List<Discord.Sdk.ActivityGamePlatforms> SupportedPlatforms =
            new List<ActivityGamePlatforms>() { ActivityGamePlatforms.Desktop };
    }

    public delegate void StatusChangedHandler(Client.Status status, Client.Error error, int errorCode);

    public event StatusChangedHandler OnDiscordStatusChanged;

    private RPState rpState = RPState.None;
    /// <summary>
    /// Start time in Unix milliseconds, taken when the presence state last changed.
    /// </summary>
    private ulong startTimestamp;

    private void Awake()
    {
        if (Instance != null)
        {
            TryDisconnectDiscord();
        }

        Instance = this;
        client = new Client();
        client.SetApplicationId(clientId);
        client.AddLogCallback(OnLog, LoggingSeverity.Error);
        client.Connect();
    }

    /// <summary>
    /// Logs the status, forwards it to subscribers of OnDiscordStatusChanged, and calls ClientReady
    /// once the status is Ready.
    /// </summary>
    private void OnStatusChanged(Client.Status status, Client.Error error, int errorCode)
    {
        Debug.Log($"Status changed: {status}");

        if (error != Error.None)
        {
            Debug.LogError($"Error: {error}, code: {errorCode}");
        }

        OnDiscordStatusChanged?.Invoke(status, error, errorCode);

        if (status == Client.Status.Ready)
        {
            ClientReady();
        }
    }

    private void OnLog(string message, LoggingSeverity severity)
    {
        Debug.Log($"Log: {severity} - {message}");
    }

    private void ClientReady()
    {
    }

    /// <summary>
    /// Does nothing before scene bootstrapping finishes or when no instance exists. Build index 2
    /// is treated as the in-run scene, and every other scene as the menu.
    /// </summary>
    public static void SetSmartRichPressence()
    {
        if (!SceneLoader.bootstrappingComplete)
            return;

        if (Instance == null)
            return;

        var activeScene = SceneManager.GetActiveScene();

        string gameStatus = "";
        string details = "ERROR";
        string state = "ERROR";

        if (activeScene.buildIndex == 2)
        {
            // Going from the menu into a run resets the timer and image once; later calls during
            // the same run leave both unchanged.
            if (Instance.rpState != RPState.Run)
            {
                Instance.rpState = RPState.Run;
                Instance.startTimestamp = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                Instance.curImage = SaveUtility.currentPlayerClass.GetDiscordImageName();
            }

            details = ActNightText.GetActNightText();
            state = SaveUtility.currentPlayerClass.LocalizeName();

            // Maps the class to a Steam gamestatus token; any other class type leaves the empty
            // string.
            switch (SaveUtility.currentPlayerClass.playerType)
            {
                case RenreDor.Shared.PlayerClass.PlayerClassType.Persist:
                    gameStatus = "CharFeld";
                    break;
                case RenreDor.Shared.PlayerClass.PlayerClassType.Glass:
                    gameStatus = "CharAlad";
                    break;
                case RenreDor.Shared.PlayerClass.PlayerClassType.Burn:
                    gameStatus = "CharTark";
                    break;
            }
        }
        else
        {
            if (Instance.rpState != RPState.Menu)
            {
                Instance.rpState = RPState.Menu;
                Instance.startTimestamp = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            }

            var menuStatus = I2.Loc.ScriptLocalization.Formatting.RichPresence_Menu;
            // Falls back to fixed English text when the localized string is missing or blank.
            if (menuStatus.IsNullOrWhitespace())
                menuStatus = "On Main Menu";
            details = menuStatus;
            // An empty state makes SetRichPresence skip SetState, so the menu shows only the
            // details line.
            state = "";
        }

        if (activeScene.buildIndex != 2)
        {
            SteamFriends.SetRichPresence("gamestatus", "MainMenu");
            SteamFriends.SetRichPresence("steam_display", "#StatusSolo");
        }
        else
        {
            SteamFriends.SetRichPresence("gamestatus", gameStatus);
            // In a run, Steam also receives the number of loaded encounters under the SCORE key.
            SteamFriends.SetRichPresence("SCORE", RenreDor.GameState.EncounterSetManager.Instance.encountersLoaded
                .ToString());
            SteamFriends.SetRichPresence("steam_display", "#StatusWithNight");
        }

        RichPresenceArgs args = new RichPresenceArgs();
        args.state = state;
        args.details = details;
        args.inParty = false;
        args.startTimeStamp = Instance.startTimestamp;
        Instance.SetRichPresence(args);
    }

    /// <summary>
    /// Builds the Discord activity from the args, always using the singleton's current image. The
    /// update result arrives in a callback, so the try/catch only covers exceptions thrown while
    /// starting the call.
    /// </summary>
    public void SetRichPresence(RichPresenceArgs args)
    {
        Discord.Sdk.Activity activity = new Activity();
        activity.SetType(ActivityTypes.Playing);
        if (args.state != "")
            activity.SetState(args.state);
        activity.SetDetails(args.details);
        Discord.Sdk.ActivityAssets assets = new Discord.Sdk.ActivityAssets();
        assets.SetLargeImage(Instance.curImage);
        assets.SetLargeUrl(
            "https://store.steampowered.com/app/3284290?utm_source=discord_status"); // optional steam store link
        activity.SetAssets(assets);

        Discord.Sdk.ActivityButton buttonPlayDemo = new Discord.Sdk.ActivityButton();
        Discord.Sdk.ActivityButton buttonEmpty = new Discord.Sdk.ActivityButton();

        buttonPlayDemo.SetLabel("Play Demo on Steam");
        buttonPlayDemo.SetUrl("https://store.steampowered.com/app/3284290?utm_source=discord_status");

        buttonEmpty.SetLabel("Play Same Seed");
        buttonEmpty.SetUrl("https://store.steampowered.com/app/3284290?utm_source=discord_status");

        activity.AddButton(buttonPlayDemo);

        // A zero timestamp sends no timer at all.
        if (args.startTimeStamp != 0)
        {
            Discord.Sdk.ActivityTimestamps timeStamps = new Discord.Sdk.ActivityTimestamps();
            timeStamps.SetStart(args.startTimeStamp);
            activity.SetTimestamps(timeStamps);
        }

        args.SupportedPlatforms.ForEach(platform => { activity.SetSupportedPlatforms(platform); });

        try
        {
            client.UpdateRichPresence(activity, (result) =>
            {
                if (result.Successful())
                {
                    Debug.Log("Rich presence updated!");
                }
                else
                {
                    LogClientResult(result, "Failed to update rich presence");
                }
            });
        }
        catch
        {
            Debug.LogWarning("Discord error");
        }
    }

    /// <summary>
    /// Successful results are logged as info and failed ones as warnings, each with the error text.
    /// </summary>
    private void LogClientResult(ClientResult result, string message)
    {
        if (result.Successful())
        {
            Debug.Log($"{message} - Result: {result.Error()}");
        }
        else
        {
            Debug.LogWarning($"{message} - Error: {result.Error()}");
        }
    }

    void OnDestroy()
    {
        TryDisconnectDiscord();
    }

    void OnApplicationQuit()
    {
        TryDisconnectDiscord();
    }

    /// <summary>
    /// Clears the presence before disconnecting. It runs from both OnDestroy and OnApplicationQuit,
    /// so it can be called twice for one client.
    /// </summary>
    private void TryDisconnectDiscord()
    {
        if (client != null)
        {
            client.ClearRichPresence();
            client.Disconnect();
        }
    }
}
