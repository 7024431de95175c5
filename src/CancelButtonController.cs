/*
 * Tracks whether a cancel button is showing and drives its GenericButtonManager. Show re-enables
 * and activates the button, Hide only disables it and leaves it active, and Reset deactivates its
 * object.
 */
using UnityEngine;

public class CancelButtonController : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private GenericButtonManager button;
    public bool isShowing;

    public void Show()
    {
        isShowing = true;
        button.SetButtonDisabled(false);
        button.gameObject.SetActive(true);
    }

    public void Hide()
    {
        isShowing = false;
        button.SetButtonDisabled(true);
    }

    public void Reset()
    {
        isShowing = false;
        button.gameObject.SetActive(false);
    }
}
