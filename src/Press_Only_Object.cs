/*
 * Destroys its own GameObject once Start runs.
 */
using UnityEngine;

public class Press_Only_Object : MonoBehaviour
{
    #region Core Methods

    private void Start()
    {
        Destroy(gameObject);
    }

    #endregion
}
