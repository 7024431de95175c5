/*
 * Offers three already-translated window modes in a fixed order, so selectedState 0, 1 and 2 mean
 * Borderless, Fullscreen and Windowed.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DropdownSupport_WindowMode : DropdownSupport
{
    public override void SetOptions()
    {
        List<string> options = new List<string> { ScriptLocalization.Settings_WindowMode.Borderless,
                                                  ScriptLocalization.Settings_WindowMode.Fullscreen,
                                                  ScriptLocalization.Settings_WindowMode.Windowed};
        dropdown.optionSet = options;
    }
}
