/*
 * Lists one dropdown option per connected display, numbered from 1 rather than 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DropdownSupport_TargetScreen : DropdownSupport
{
    public override void SetOptions()
    {
        //goofy, but Displays returns an array
        List<Display> displayList = Display.displays.ToList();

        List<string> localizedResolutions = new List<string>(displayList.Count);

        for(int i = 0; i < displayList.Count; i++) {
            string finalString = "Loc";
            try
            {
                finalString = string.Format(I2.Loc.ScriptLocalization.Formatting.Display,
                                            (i + 1).ToString());
            }
            catch
            {
                Debug.LogError("Error: Loc error in display picker!");
                // With two displays and a failing format, the options become "1" and "2".
                finalString = (i + 1).ToString();
            }
            localizedResolutions.Add(finalString);
        }
        // These labels are already formatted; GenericDropdown still passes them through
        // translation unless its doNotLocalizeOptions flag is set.
        dropdown.optionSet = localizedResolutions;
    }
}
