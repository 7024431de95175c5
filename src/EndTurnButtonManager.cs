/*
 * Drives the end-turn button's warning panel, tooltip position and tutorial arrow, starting with
 * the button disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndTurnButtonManager : MonoBehaviour
{
    public GenericButtonManager button;
    public GameObject warning;
    public Transform endTurnTooltipTransform;
    private Vector3 startLocalPos;
    
    [SerializeField] private GameObject tutorialArrow; 
    
    private void Start()
    {
        button.SetButtonDisabled(true);
        // Recorded here so ShowWarning can offset from this position and HideWarning can restore
        // it; both rely on Start having run.
        startLocalPos = endTurnTooltipTransform.localPosition;
    }
    
    public void ShowWarning()
    {
        if (!warning.activeSelf)
        {
            warning.SetActive(true);
        }
        // Shifts the tooltip 2000 local units right of its recorded spot while the warning shows,
        // and HideWarning puts it back.
        endTurnTooltipTransform.localPosition = startLocalPos + Vector3.right * 2000;
    }
    
    public void HideWarning()
    {
        if (warning.activeSelf)
        {
            warning.SetActive(false);
        }
        endTurnTooltipTransform.localPosition = startLocalPos;
    }

    public bool WarningIsShowing()
    {
        return warning.activeSelf;
    }

    public void SetArrowActive(bool active)
    {
        tutorialArrow.SetActive(active);
    }
}
