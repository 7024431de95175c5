/*
 * Destroys its own GameObject, children included, as soon as the object wakes.
 */
using UnityEngine;

public class DebugObjectHelper : MonoBehaviour
{
    #region Core Methods

    private void Awake()
    {
        Destroy(gameObject);
    }

    #endregion
}
