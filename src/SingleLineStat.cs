/*
 * Shows one label and value pair, adding a colon after the label; SetText_Empty blanks both so the
 * line can serve as a spacer.
 */
using UnityEngine;
using TMPro;

public class SingleLineStat : MonoBehaviour
{
    [SerializeField] private TMP_Text labelTmp;
    [SerializeField] private TMP_Text valueTmp;

    public void SetText(string label, string value)
    {
        labelTmp.text = label + ":";
        valueTmp.text = value;
    }

    public void SetText_Empty()
    {
        labelTmp.text = "";
        valueTmp.text = "";
    }
}
