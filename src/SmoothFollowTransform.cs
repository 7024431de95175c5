/*
 * Eases this object toward a weighted sum of other transforms' local positions on every
 * LateUpdate.
 */
using System.Collections.Generic;
using UnityEngine;

public class SmoothFollowTransform : MonoBehaviour
{
    #region Parameters

    [System.Serializable]
    public struct FollowArgs
    {
        #region Parameters

        public Transform transformToFollow;
        public float movementFactor;

        #endregion
    }

    [SerializeField] private List<FollowArgs> followArgs = new List<FollowArgs>();

    public float dampingTime;

    private Vector3 smoothDampVelocity;

    #endregion

    #region Core Methods

    private void LateUpdate()
    {
        Vector3 newPos = new Vector3();
        foreach(FollowArgs follow in followArgs)
        {
            // Each followed position contributes in proportion to its factor. Factors 0.5 and 0.25
            // on positions (2,0,0) and (4,0,0) give (2,0,0).
            newPos += follow.transformToFollow.localPosition * follow.movementFactor;
        }

        // Unscaled delta time keeps the damping moving while the game is paused, and the speed has
        // no cap.
        transform.localPosition = Vector3.SmoothDamp(transform.localPosition, newPos, ref smoothDampVelocity, dampingTime, float.PositiveInfinity, Time.unscaledDeltaTime);
    }

    #endregion
}
