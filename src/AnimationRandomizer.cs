/*
 * Gives the sibling Animator one random playback speed at start, so copies of the same animation
 * drift out of step.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class AnimationRandomizer : MonoBehaviour
{
    #region Parameters

    [SerializeField] private float rateFactor = 0.2f;

    #endregion

    #region Core Methods

    private void Start()
    {
        // With rateFactor 0.2 the speed lands between 0.8 and 1.2.
        GetComponent<Animator>().speed = Random.Range(1f - rateFactor, 1f + rateFactor);
    }

    #endregion
}
