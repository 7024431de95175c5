/*
 * Makes a single star appear after a random delay and disappear at once. Show sets a flag and
 * starts a coroutine that sets the animator's "Show" bool after the delay. Hide clears the flag,
 * so any delay still running does nothing when it ends.
 */
using System.Collections;
using UnityEngine;

public class StarFlicker : MonoBehaviour
{
    [SerializeField]
    private float targetAlpha = 1;

    [SerializeField]
    private float randomDelay = 6;

    [SerializeField]
    private SpriteRenderer sprite;

    [SerializeField]
    private Animator animator;

    private bool showing = false;

    private void Awake()
    {
        // Replaces whatever the inspector assigned with the components found on this same object.
        this.animator = this.GetComponent<Animator>();
        this.sprite = this.GetComponent<SpriteRenderer>();
    }

    public void Show()
    {
        this.showing = true;
        // The delay is uniform between 0 and randomDelay seconds; with the default of 6, that
        // means up to 6 seconds.
        StartCoroutine(ShowAfterDelay(Random.value * randomDelay));
    }

    public IEnumerator ShowAfterDelay(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        // If Hide was called during the wait, the flag is false and the star stays hidden.
        if(this.showing)
        {
            this.animator.SetBool("Show", true);
        }
    }

    public void Hide()
    {
        this.showing = false;
        this.animator.SetBool("Show", false);
    }
}
