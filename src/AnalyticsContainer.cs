/*
 * Each time the object is enabled, the description text is set to the localized analytics notice.
 */
using I2.Loc;
using TMPro;
using UnityEngine;

public class AnalyticsContainer : MonoBehaviour
{
    [SerializeField] private TMP_Text descriptionText;

    private void OnEnable()
    {
        descriptionText.text = ScriptLocalization.UI_AnalyticsNotice.FullGameText;
    }
}
