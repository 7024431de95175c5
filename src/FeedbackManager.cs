/*
 * Hides both feedback canvases at Start, so they begin inactive whatever their state in the scene.
 */
using UnityEngine;

public class FeedbackManager : MonoBehaviour
{
    [SerializeField] GameObject feedbackPromptCanvas;
    [SerializeField] GameObject feedbackCanvas;

    private void Start()
    {
        feedbackPromptCanvas.SetActive(false);
        feedbackCanvas.SetActive(false);
    }
}
