/*
 * An empty ScriptableObject type that can be created as an asset from the editor's Create menu.
 */
using RenreDor.Rendering;
using RenreDor.Shared;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "GenericButtonGroup", menuName = "Scriptable Objects/GenericButtonGroup")]
public class SelectableGroup : ScriptableObject
{
    
}
