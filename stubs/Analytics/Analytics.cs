// Stand-in for Unity Gaming Services (Unity.Services.Core, Unity.Services.Analytics): initialisation
// and the analytics event API the project calls. Written from the project's callers. Nothing leaves
// the machine: while data collection is on, recorded events are kept with their parameters in
// AnalyticsService.RecordedEvents to be read back.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Unity.Services.Core
{
    public static class UnityServices
    {
        public static Task InitializeAsync() => Task.CompletedTask;
    }
}

namespace Unity.Services.Analytics
{
    public abstract class Event
    {
        protected Event(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        protected void SetParameter(string name, string value) => Parameters[name] = value;
        protected void SetParameter(string name, int value) => Parameters[name] = value;
        protected void SetParameter(string name, float value) => Parameters[name] = value;
        protected void SetParameter(string name, bool value) => Parameters[name] = value;
    }

    public interface IAnalyticsService
    {
        void StartDataCollection();
        void StopDataCollection();
        void RecordEvent(Event e);
        string GetAnalyticsUserID();
    }

    public class AnalyticsService : IAnalyticsService
    {
        public static IAnalyticsService Instance { get; } = new AnalyticsService();

        /// <summary>Events recorded while collection was on, in order (read back by tests).</summary>
        public static readonly List<Event> RecordedEvents = new List<Event>();
        public static bool IsCollecting { get; private set; }

        public void StartDataCollection() => IsCollecting = true;
        public void StopDataCollection() => IsCollecting = false;

        public void RecordEvent(Event e)
        {
            if (IsCollecting)
            {
                RecordedEvents.Add(e);
            }
        }

        public string GetAnalyticsUserID() => "local-user";
    }
}
