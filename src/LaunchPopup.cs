/*
 * Wraps the one serialized popup definition in a list and asks the full-screen popup manager to
 * show it.
 */
using System.Collections.Generic;
using UnityEngine;

public class LaunchPopup : MonoBehaviour
{
    [SerializeField] private PopupDefinition popup;

    public void Launch()
    {
        FullScreenPopupManager.TrySetCurrentPopups(new List<PopupDefinition> { popup });
    }
}
