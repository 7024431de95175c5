/*
 * Asset holding tooltip settings: a single float, tooltipOpeningTime, defaulting to 0.5.
 */
using QFSW.QC;
using UnityEngine;

[CreateAssetMenu(fileName = "TooltipSettings", menuName = "Settings/Tooltip Settings", order = 10)]
public class TooltipSettingsDefintion : ScriptableObject
{
    public float tooltipOpeningTime = 0.5f;
}
