/*
 * Fills the resolution dropdown with one formatted label per valid resolution. After bootstrapping
 * it rebuilds the list whenever the display changes, then calls ForceSafety on the
 * screen-resolution settings binder on the same object.
 */
using System.Collections.Generic;
using RenreDor.SceneManagement;
using UnityEngine;
using UnityEngine.Events;

public class DropdownSupport_Resolution : DropdownSupport
{
    private UnityAction displayUpdated;

    public void Start()
    {
        if (!SceneLoader.bootstrappingComplete) { return; }

        displayUpdated = new UnityAction(() => {
            SetOptions();
            GetComponent<RenreDor.Settings.SettingsBinder_Dropdown_ScreenRes>().ForceSafety();
        });
        GraphicsQualityManager.Instance.OnDisplayUpdated.AddListener(displayUpdated);
    }

    public void OnDestroy()
    {
        // Unsubscribes only if Start subscribed and the manager and its event still exist during
        // teardown.
        if (GraphicsQualityManager.Instance != null
        &&  GraphicsQualityManager.Instance.OnDisplayUpdated != null
        &&  displayUpdated != null)
        {
            GraphicsQualityManager.Instance.OnDisplayUpdated.RemoveListener(displayUpdated);
        }
    }
    public override void SetOptions()
    {
        List<Resolution> resList = GraphicsQualityManager.GetValidResolutions();
        List<string> localizedResolutions = new List<string>(resList.Count);
        resList.ForEach(res => {
            string finalString = "Loc";
            try
            {
                finalString = string.Format(I2.Loc.ScriptLocalization.Formatting.ScreenRes,
                                            res.width.ToString(),
                                            res.height.ToString());
            }
            catch
            {
                Debug.LogError("Error: Loc error in screen res!");
                // If the localized format fails, the label falls back to plain text, for example
                // 1920 by 1080 becomes "1920x1080".
                finalString = res.width.ToString() + "x" + res.height.ToString();
            }
            localizedResolutions.Add(finalString);
        });
        // Replaces the whole list; the order follows GetValidResolutions.
        dropdown.optionSet = localizedResolutions;
    }
}
