/*
 * Shows one marker object for each soul that the saved meta-progression data records as given. The
 * markers refresh when the object is enabled or when RefreshVisuals is called. If no
 * meta-progression data is loaded, the null-conditional checks read as false and every marker is
 * hidden.
 */
using RenreDor.Audio;
using UnityEngine;

public class BossChainedVisuals : MonoBehaviour
{
    [SerializeField] private GameObject feldSoulGiven;
    [SerializeField] private GameObject alaraSoulGiven;
    [SerializeField] private GameObject tarkSoulGiven;

    private void OnEnable()
    {
        RefreshVisuals();
    }

    public void RefreshVisuals()
    {
        var hasGivenFeld = SaveUtility.metaProgressionData?.HasGivenSoulFeld == true;
        var hasGivenAlara = SaveUtility.metaProgressionData?.HasGivenSoulAlara == true;
        var hasGivenTark = SaveUtility.metaProgressionData?.HasGivenSoulTark == true;
        
        SetMarkerActive(feldSoulGiven, hasGivenFeld);
        SetMarkerActive(alaraSoulGiven, hasGivenAlara);
        SetMarkerActive(tarkSoulGiven, hasGivenTark);
    }

    private static void SetMarkerActive(GameObject target, bool isActive)
    {
        if (target != null)
        {
            // Only a change from hidden to shown plays the give-soul sound, so calling
            // RefreshVisuals again on markers that are already shown stays silent.
            if (isActive && target.activeSelf == false)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Special_Give_Soul, false);
            }

            target.SetActive(isActive);
        }
    }
}
