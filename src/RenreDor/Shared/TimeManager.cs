/*
 * Owns Unity's global time scale and recomputes it whenever the fast-mode setting, the effect
 * multiplier or the fast-forward multiplier changes. The scale is the product of those three
 * values and a visualization boost. Awake registers the static instance, applies the saved
 * fast-mode value and then listens for later setting writes.
 */
using RenreDor.Settings;
using System;
using System.Security;
using UnityEngine;

namespace RenreDor.Shared
{
    public class TimeManager : MonoBehaviour
    {
        public static TimeManager Instance;

        [NonSerialized]
        public float timeInVisualization = 0f;

        void Awake()
        {
            Instance = this;

            SetTimeScale();
            OnSettingUpdated("fastMode");

            SettingsBinder<bool>.dataWrittenGlobal.AddListener(OnSettingUpdated);
        }

        void OnSettingUpdated(string editedSetting) 
        {
            // Writes to any other setting key are ignored.
            if (editedSetting == "fastMode") 
            {
                var fastMode = SettingsBinder<bool>.LoadFromKey(editedSetting);
                userTimeScale = fastMode ? 1.575f : 1f;
                SetTimeScale();
            }
        }

        /// <summary>
        /// The boost rises linearly from 1 to 2 as timeInVisualization goes from 0 to 4, and is
        /// clamped beyond that. For example, fast mode with timeInVisualization 2 gives 1.575 × 1.5
        /// = 2.3625. timeInVisualization is read only here, so changing it has no effect until one
        /// of the setters runs.
        /// </summary>
        void SetTimeScale() 
        {
            Time.timeScale = userTimeScale * timeScaleMultipler_Effect * fastForwardMult
               * Mathf.Lerp(1, maxVisualizationMult, Mathf.InverseLerp(0, scaledTimeInVisualizationForMaxMult, timeInVisualization));
        }

        float timeScaleMultipler_Effect = 1f;
        public float fastForwardMult = 1f;
        float userTimeScale = 1f;

        float maxVisualizationMult = 2f;
        float scaledTimeInVisualizationForMaxMult = 4f;

        public void SetTimeScaleEffectMultipler(float mult)
        {
            timeScaleMultipler_Effect = mult;
            SetTimeScale();
        }

        public static void SetFastforwardMultipler(float mult) 
        {
            if (Instance == null) 
            {
                return;
            }

            Instance.fastForwardMult = mult;
            Instance.SetTimeScale();
        }
    }
}
