/*
 * Applies a quality level entered as text; int.Parse throws on text that is not a whole number.
 */
using UnityEngine;

public class DebugQualitySetter : MonoBehaviour
{
    #region Core Methods

    public void OnQualityUpdated(string input)
    {
        QualitySettings.SetQualityLevel(int.Parse(input));
    }

    #endregion
}
