/*
 * Shows or hides a target object according to the active quality level. The target is active when
 * the level is at least minQualityLevel, the result is flipped by invertBehaviour, and it is
 * reapplied each time Unity reports a quality change.
 */
using UnityEngine;

namespace BrivoTro.Utilities
{
    public class QualitySettingsEnabler : MonoBehaviour
    {
        [SerializeField] private int minQualityLevel;
        [SerializeField] private GameObject targetObject;

        public bool invertBehaviour;

        private void Start()
        {
            QualitySettings.activeQualityLevelChanged += QualitySettingsChanged;
            QualitySettingsChanged(-1, -1); // Unknown sent Quality sizes as a guaranteed apply call
        }

        private void QualitySettingsChanged(int previousQuality, int currentQuality)
        {
            // The event arguments are ignored and the level is read directly. Example with
            // minQualityLevel 2: level 1 gives false, so the target hides, or shows if
            // invertBehaviour is set; level 3 gives the reverse.
            targetObject.SetActive((QualitySettings.GetQualityLevel() >= minQualityLevel) != invertBehaviour);
        }

        private void OnDestroy()
        {
            // Unsubscribes from the static event so it stops calling into this destroyed
            // component.
            QualitySettings.activeQualityLevelChanged -= QualitySettingsChanged;
        }
    }
}
