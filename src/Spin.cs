/*
 * Rotates this object around its local z axis at rate degrees per second of unscaled time, so it
 * keeps turning while the game is paused.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{
    #region Parameters

    public float rate;

    #endregion

    #region Core Methods

    private void Update()
    {
        Vector3 rotation = transform.localEulerAngles;
        rotation.z += rate * Time.unscaledDeltaTime;
        transform.localEulerAngles = rotation;
    }

    #endregion
}
