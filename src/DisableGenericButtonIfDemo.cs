/*
 * Holds an inspector-assigned GenericButtonManager reference; its Awake does nothing.
 */
using UnityEngine;

public class DisableGenericButtonIfDemo : MonoBehaviour
{
    [SerializeField] private GenericButtonManager button;

    private void Awake()
    {
    }

}
