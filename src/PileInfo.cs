/*
 * Refreshes a pile label's layout over several frames. It hides two texts and an optional filigree
 * sprite, turns a ContentSizeFitter off and back on, then shows them again. OnTextChange runs this
 * coroutine on its caller, and null arguments fall back to the serialized fields. Hidden text
 * colours are counted per text so that overlapping refreshes keep the true original colour.
 */
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RenreDor.SceneManagement;

public class PileInfo : MonoBehaviour
{
    [SerializeField] private ContentSizeFitter fitterToggle;
    [SerializeField] private TMP_Text text1Serialized, text2Serialized;
    [SerializeField] private SpriteRenderer filigreeSerialized;
    private MonoBehaviour mostRecentSource;
    private readonly Dictionary<TMP_Text, (Color color, int count)> hiddenTexts = new Dictionary<TMP_Text, (Color color, int count)>();

    /// <summary>
    /// A missing entry comes back with count zero, so the current colour is saved only on the first
    /// hide; later hides just raise the count.
    /// </summary>
    private void HideText(TMP_Text text)
    {
        hiddenTexts.TryGetValue(text, out var entry);
        if (entry.count == 0)
        {
            entry.color = text.color;
        }
        entry.count++;
        hiddenTexts[text] = entry;
        text.color = Color.clear;
    }

    /// <summary>
    /// A text that was never hidden is left alone, and the entry is dropped once its count reaches
    /// zero.
    /// </summary>
    private void RestoreText(TMP_Text text)
    {
        if (!hiddenTexts.TryGetValue(text, out var entry))
        {
            return;
        }
        text.color = entry.color;
        entry.count--;
        if (entry.count <= 0)
        {
            hiddenTexts.Remove(text);
        }
        else
        {
            hiddenTexts[text] = entry;
        }
    }

    public void OnTextChange(MonoBehaviour source, TMP_Text textObj, TMP_Text textObj2, SpriteRenderer filligree, int repeatCount = 0)
    {
        mostRecentSource = source;
        source.StartCoroutine(OnTextChangeCallback(textObj, textObj2, filligree, repeatCount));
    }

    private IEnumerator OnTextChangeCallback(TMP_Text textObj, TMP_Text textObj2, SpriteRenderer filligree, int repeatCount = 0)
    {
        if (textObj == null)
        {
            textObj = text1Serialized;
        }

        if (textObj2 == null)
        {
            textObj2 = text2Serialized;
        }

        if (filligree == null)
        {
            filligree = filigreeSerialized;
        }

        HideText(textObj);
        HideText(textObj2);

        if (filligree != null)
        {
            filligree.enabled = false;
        }

        // Waiting a frame before and after disabling the fitter makes it recompute the size once
        // the new text is in place.
        yield return null;
        fitterToggle.enabled = false;
        yield return null;
        fitterToggle.enabled = true;
        RestoreText(textObj);
        RestoreText(textObj2);

        if (filligree != null)
        {
            filligree.enabled = true;
        }

        // With repeatCount 1 the whole cycle runs twice. The second pass starts one frame later
        // and runs on the most recent caller.
        if (repeatCount > 0)
        {
            yield return null;
            yield return mostRecentSource.StartCoroutine(OnTextChangeCallback(textObj, textObj2, filligree, repeatCount - 1));
        }
    }
}
