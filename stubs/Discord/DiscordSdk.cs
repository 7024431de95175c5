// Stand-in for Discord.Sdk (Discord Social SDK): the client and activity types the project calls.
// Written from the project's callers. The client never connects and nothing leaves the machine; the
// rich presence last set is kept on the client to be read back, and clearing or disconnecting works.
using System;

namespace Discord.Sdk
{
    public enum LoggingSeverity
    {
        Error
    }

    public enum ActivityTypes
    {
        Playing
    }

    [Flags]
    public enum ActivityGamePlatforms
    {
        Desktop = 1
    }

    /// <summary>
    /// Successful always returns true and Error always returns an empty string, whatever the call
    /// did; in the real SDK these report the call's actual outcome.
    /// </summary>
    public class ClientResult
    {
        public bool Successful() => true;
        public string Error() => "";
    }

    public class ActivityAssets
    {
        public string LargeImage { get; private set; }
        public string LargeUrl { get; private set; }

        public void SetLargeImage(string value) => LargeImage = value;
        public void SetLargeUrl(string value) => LargeUrl = value;
    }

    public class ActivityButton
    {
        public string Label { get; private set; }
        public string Url { get; private set; }

        public void SetLabel(string value) => Label = value;
        public void SetUrl(string value) => Url = value;
    }

    public class ActivityTimestamps
    {
        public ulong Start { get; private set; }

        public void SetStart(ulong value) => Start = value;
    }

    public class Activity
    {
        public ActivityTypes Type { get; private set; }
        public string State { get; private set; }
        public string Details { get; private set; }
        public ActivityAssets Assets { get; private set; }
        public ActivityTimestamps Timestamps { get; private set; }
        public ActivityGamePlatforms SupportedPlatforms { get; private set; }
        public System.Collections.Generic.List<ActivityButton> Buttons { get; } = new System.Collections.Generic.List<ActivityButton>();

        public void SetType(ActivityTypes value) => Type = value;
        public void SetState(string value) => State = value;
        public void SetDetails(string value) => Details = value;
        public void SetAssets(ActivityAssets value) => Assets = value;
        public void SetTimestamps(ActivityTimestamps value) => Timestamps = value;
        public void SetSupportedPlatforms(ActivityGamePlatforms value) => SupportedPlatforms = value;
        public void AddButton(ActivityButton button) => Buttons.Add(button);
    }

    public class Client
    {
        public enum Status
        {
            Disconnected,
            Ready
        }

        public enum Error
        {
            None
        }

        public delegate void LogCallback(string message, LoggingSeverity severity);
        public delegate void UpdateRichPresenceCallback(ClientResult result);

        public ulong ApplicationId { get; private set; }
        /// <summary>The rich presence last set; null when none is set.</summary>
        public Activity RichPresence { get; private set; }
        /// <summary>Never becomes Ready: no Discord client is reached.</summary>
        public Status CurrentStatus { get; private set; }

        public void SetApplicationId(ulong applicationId) => ApplicationId = applicationId;

        /// <summary>
        /// The callback is dropped, so no log message ever reaches it; the real client passes its
        /// log lines at or above minSeverity to it.
        /// </summary>
        public void AddLogCallback(LogCallback callback, LoggingSeverity minSeverity)
        {
        }

        public void Connect()
        {
        }

        public void UpdateRichPresence(Activity activity, UpdateRichPresenceCallback callback)
        {
            RichPresence = activity;
            callback?.Invoke(new ClientResult());
        }

        public void ClearRichPresence() => RichPresence = null;

        public void Disconnect() => CurrentStatus = Status.Disconnected;
    }
}
