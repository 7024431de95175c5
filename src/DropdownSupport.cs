/*
 * Base for components that fill a sibling GenericDropdown's optionSet by calling SetOptions in
 * Awake.
 */
using UnityEngine;

[RequireComponent(typeof(GenericDropdown))]
public abstract class DropdownSupport : MonoBehaviour
{
    [SerializeField]
    public GenericDropdown dropdown;

    public abstract void SetOptions();

    public void OnValidate()
    {
        dropdown = GetComponent<GenericDropdown>();
    }

    public void Awake()
    {
        SetOptions();
    }
}
