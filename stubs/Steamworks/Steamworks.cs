// Stand-in for Steamworks (Facepunch.Steamworks): the Steam client calls the project makes. Written
// from the project's callers. No Steam client runs here: RestartAppIfNecessary answers false and Init
// throws as it does when it finds no client, so IsValid stays false and the game's ownership check
// refuses. Only the test-only SteamClient.ConnectForTests makes the client valid. Nothing leaves the
// machine; rich presence, overlays and achievement states are kept to be read back.
using System;
using System.Collections.Generic;
using Steamworks.Data;

namespace Steamworks
{
    public struct SteamId
    {
        public ulong Value;

        public static implicit operator SteamId(ulong value) => new SteamId { Value = value };

        public override string ToString() => Value.ToString();
    }

    public struct AppId
    {
        public uint Value;

        public static implicit operator AppId(uint value) => new AppId { Value = value };
    }

    public enum FriendState
    {
        Offline,
        Online
    }

    public enum OverlayToStoreFlag
    {
        None
    }

    public static class SteamClient
    {
        public static bool IsValid { get; private set; }
        public static bool IsLoggedOn => IsValid;
        public static FriendState State => IsValid ? FriendState.Online : FriendState.Offline;
        public static SteamId SteamId { get; private set; }

        public static bool RestartAppIfNecessary(uint appid) => false;

        public static void Init(uint appid, bool asyncCallbacks = true)
        {
            if (!IsValid)
            {
                throw new Exception("Steam client initialisation failed: no running Steam client was found.");
            }
        }

        public static void Shutdown()
        {
            IsValid = false;
            SteamId = default;
        }

        /// <summary>Test-only: acts as a running, logged-on Steam client owning the app, with this SteamId.
        /// Nothing else (no start, setting, argument, environment variable or file) makes the client valid.</summary>
        public static void ConnectForTests(ulong steamId)
        {
            SteamId = steamId;
            IsValid = true;
        }
    }

    public static class SteamApps
    {
        /// <summary>The build number; set by the host (0 unless it sets one).</summary>
        public static int BuildId { get; set; }
    }

    public static class SteamUtils
    {
        public static bool IsRunningOnSteamDeck => false;
    }

    public static class SteamFriends
    {
        /// <summary>Rich presence keys and values set so far (read back by tests).</summary>
        public static readonly Dictionary<string, string> RichPresence = new Dictionary<string, string>();
        /// <summary>Store overlay requests, by app id (read back by tests).</summary>
        public static readonly List<AppId> StoreOverlayRequests = new List<AppId>();
        /// <summary>Web overlay requests, by URL (read back by tests).</summary>
        public static readonly List<string> WebOverlayRequests = new List<string>();

        public static bool SetRichPresence(string key, string value)
        {
            RichPresence[key] = value;
            return true;
        }

        public static void OpenStoreOverlay(AppId id, OverlayToStoreFlag overlay = OverlayToStoreFlag.None)
        {
            StoreOverlayRequests.Add(id);
        }

        public static void OpenWebOverlay(string url, bool modal = false)
        {
            WebOverlayRequests.Add(url);
        }
    }

    public static class SteamUserStats
    {
        private static readonly List<string> identifiers = new List<string>();
        internal static readonly HashSet<string> Achieved = new HashSet<string>();

        /// <summary>Host call: sets the app's achievement identifiers, as Steam would list them; all start locked.</summary>
        public static void SetAppAchievements(IEnumerable<string> achievementIds)
        {
            identifiers.Clear();
            identifiers.AddRange(achievementIds);
            Achieved.Clear();
        }

        /// <summary>The app's achievements; empty while no client is connected.</summary>
        public static IEnumerable<Achievement> Achievements
        {
            get
            {
                if (!SteamClient.IsValid)
                {
                    yield break;
                }
                foreach (string id in identifiers.ToArray())
                {
                    yield return new Achievement(id);
                }
            }
        }

        public static bool ResetAll(bool includeAchievements)
        {
            if (includeAchievements)
            {
                Achieved.Clear();
            }
            return SteamClient.IsValid;
        }

        public static bool StoreStats() => SteamClient.IsValid;

        public static bool RequestCurrentStats() => SteamClient.IsValid;
    }
}

namespace Steamworks.Data
{
    public struct Achievement
    {
        public Achievement(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; }
        public bool State => SteamUserStats.Achieved.Contains(Identifier);

        public bool Trigger()
        {
            SteamUserStats.Achieved.Add(Identifier);
            return SteamClient.IsValid;
        }

        public bool Clear()
        {
            SteamUserStats.Achieved.Remove(Identifier);
            return SteamClient.IsValid;
        }
    }
}
