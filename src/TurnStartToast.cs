/*
 * Plays a toast animation and, for three seconds after each ShowToast, widens the character
 * spacing from initialFontStretch at fontStretchRate per second; with the defaults it goes from
 * -0.1 to about 1.4. ShowToast only stores the text, which appears when UpdateFromStoredText is
 * called.
 */
using TMPro;
using UnityEngine;

public class TurnStartToast : MonoBehaviour
{
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private TMP_Text tmp;
    [SerializeField]
    private float fontStretchRate = 0.5f;
    [SerializeField]
    private float initialFontStretch = -0.1f;
    private string storedText = "";
    private float allowTextUpdates = -1f;

    public void ShowToast(string text)
    {
        storedText = text;
        animator.SetTrigger("Show");
        tmp.characterSpacing = initialFontStretch;
        allowTextUpdates = 3f;
    }

    public void UpdateFromStoredText () {
        tmp.SetText(storedText);
    }

    public void Update () {
        if (allowTextUpdates <= 0) { return; }
        allowTextUpdates -= Time.deltaTime;
        tmp.characterSpacing += fontStretchRate * Time.deltaTime;
        tmp.UpdateVertexData();
    }
}
