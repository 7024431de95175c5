/*
 * Turns a button press into an analytics call by matching the serialized trigger value to one
 * AnalyticsManager method; None and any unmatched value do nothing.
 */
using RenreDor.Shared;
using UnityEngine;

namespace RenreDor.Analytics {
    public class AnalyticsTrigger : MonoBehaviour {
        public TriggerType trigger;

        public enum TriggerType {
            None,
            WishlistGame,
            JoinDiscord,
            StartRun,
            ResumeRun
        }

        public void TriggerAnalytics() {
            switch (trigger) {
                case TriggerType.WishlistGame:
                    AnalyticsManager.WishlistClicked();
                    break;
                case TriggerType.JoinDiscord:
                    AnalyticsManager.DiscordClicked();
                    break;
                case TriggerType.StartRun:
                    // The run cases log an error and then report with a default PlayerClass,
                    // because no selected class is available here.
                    Debug.LogError("ERROR: THIS SHOULD NOT EVER RUN!");
                    AnalyticsManager.RunStartedClicked(default(PlayerClass));
                    break;
                case TriggerType.ResumeRun:
                    Debug.LogError("ERROR: THIS SHOULD NOT EVER RUN!");
                    AnalyticsManager.RunResumeClicked(default(PlayerClass));
                    break;
            }
        }
    }
}
