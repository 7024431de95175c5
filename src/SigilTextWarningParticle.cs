/*
 * Sets the text shown on a warning particle's TextMeshPro label.
 */
using TMPro;
using UnityEngine;

public class SigilTextWarningParticle : MonoBehaviour
{
    [SerializeField] private TMP_Text tmp;

    public void SetText(string text)
    {
        tmp.text = text;
    }
}
