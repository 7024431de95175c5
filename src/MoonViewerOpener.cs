/*
 * Hands the serialized popup definition, as a one-item list, to the full-screen popup manager to
 * display.
 */
using System.Collections.Generic;
using RenreDor.SceneManagement;
using UnityEngine;

public class MoonViewerOpener : MonoBehaviour
{
    [SerializeField] private PopupDefinition popup;

    public void LaunchPopup()
    {
        FullScreenPopupManager.TrySetCurrentPopups(new List<PopupDefinition> { popup });
    }
}
