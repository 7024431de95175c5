using System.Collections;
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

    public void OnTextChange(MonoBehaviour source, TMP_Text textObj, TMP_Text textObj2, SpriteRenderer filligree, int repeatCount = 0)
    {
        mostRecentSource = source;
        // The coroutine runs on the caller, so it stops if that caller is disabled or destroyed.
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

        // The texts and filigree are hidden while the fitter is toggled over two frames, which
        // hides the intermediate size.
        var tmpColor = textObj.color;
        var tmpColor2 = textObj2.color;
        textObj.color = Color.clear;
        textObj2.color = Color.clear;

        if (filligree != null)
        {
            filligree.enabled = false;
        }

        yield return null;
        fitterToggle.enabled = false;
        yield return null;
        fitterToggle.enabled = true;
        textObj.color = tmpColor;
        textObj2.color = tmpColor2;

        if (filligree != null)
        {
            filligree.enabled = true;
        }

        if (repeatCount > 0)
        {
            yield return null;
            // Each repeat starts on the most recent source, which may be a later caller than the
            // one that started the chain. A repeat count of n runs n+1 passes.
            yield return mostRecentSource.StartCoroutine(OnTextChangeCallback(textObj, textObj2, filligree, repeatCount - 1));
        }
    }
}
