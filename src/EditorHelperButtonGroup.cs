/*
 * Assigns the given selectable group to every GenericButtonManager below this object, including
 * inactive children.
 */
using UnityEngine;

public class EditorHelperButtonGroup : MonoBehaviour
{
    void Apply(SelectableGroup selectableGroup)
    {
        var buttons = GetComponentsInChildren<GenericButtonManager>(true);
        foreach (var button in buttons)
        {
            button.selectableGroup = selectableGroup;
        }
        
    }
}
