/*
 * Shows a title and body toast by driving an animator's Visible flag, with animation events
 * reporting when it has appeared and fully disappeared. A new message arriving while one is
 * showing is queued and the current toast hides; the disappear callback then applies the queued
 * text and shows it. Only the latest queued message is kept.
 */
using System;
using System.Collections;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialNonBlockingToast : MonoBehaviour
{
    [SerializeField]
    private TMP_Text titleTmp;
    [SerializeField]
    private TMP_Text bodyTmp;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private VerticalLayoutGroup vlg;
    private string queuedTitleText = null;
    private string queuedBodyText = null;
    private bool messageQueued = false;
    private bool showing = false;

    public void AnimationCallback_OnAppearStart()
    {
        showing = true;
        StartCoroutine(TwiddleVLG(1));
    }

    /// <summary>
    /// Turns the layout group off for one frame and back on, count times, so its layout is
    /// recalculated over the following frames.
    /// </summary>
    private IEnumerator TwiddleVLG(int count)
    {
        vlg.enabled = true;
        for (int i = 0; i < count; i++)
        {
            yield return null;
            vlg.enabled = false;
            yield return null;
            vlg.enabled = true;
        }
    }

    public void AnimationCallback_OnDisappearFinish()
    {
        showing = false;
        if (messageQueued)
        {
            UpdateTmpsFromQueuedText();
            Show();
        }
    }

    private void SetQueuedText (string title, string body) {
        queuedTitleText = title;
        queuedBodyText = body;
        messageQueued = true;
    }

    private void UpdateTmpsFromQueuedText () {
        SetText(queuedTitleText, queuedBodyText);
        messageQueued = false;
    }

    private void SetText(string title, string body) {
        titleTmp.text = title;
        bodyTmp.text = body;
    }

    public void SetMessage(string title, string body, int timeoutMilliseconds = -1)
    {
        // Repeating the text already on screen does nothing, which also keeps a running timeout
        // from being restarted.
        if (titleTmp.text == title && bodyTmp.text == body) { return; }

        if (showing)
        {
            SetQueuedText(title, body);
            Hide();
        }
        else
        {
            SetText(title, body);
            Show();

            // The timeout starts only when the text is shown at once; a queued message gets none.
            if (timeoutMilliseconds > 0) {
                StartCoroutine(HideIfStringsMatchAfterDelay(title, body, timeoutMilliseconds));
            }
        }
    }

    private IEnumerator HideIfStringsMatchAfterDelay(string title, string body, int timeoutMs)
    {
        // Example: 2500 ms waits 2.5 s; the toast is then hidden only if it still shows the same
        // strings, so a newer message is left alone.
        yield return new WaitForSeconds(timeoutMs / 1000f);
        //Destruction case
        if (titleTmp == null || bodyTmp == null) { yield break; }

        if (titleTmp.text == title && bodyTmp.text == body) {
            Hide();
        }
    }

    private void Show()
    {
        animator.SetBool("Visible", true);
    }

    public void Hide()
    {
        animator.SetBool("Visible", false);
    }

    [Serializable]
    public class NonBlockingTutorialMessage
    {
        public String titleLocKey = "Sigils/Gravel";
        public String bodyLocKey = "Sigils/Gravel";
        public int timeoutMilliseconds = -1;
    }

    public void SetMessage(NonBlockingTutorialMessage message)
    {
        var title = LocalizationManager.GetTranslation(message.titleLocKey, true, 0, true, true);
        var body = LocalizationManager.GetTranslation(message.bodyLocKey, true, 0, true, true);
        SetMessage(title, body, message.timeoutMilliseconds);
    }
}
