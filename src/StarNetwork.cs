/*
 * Groups the StarFlicker children under starParent so they can be shown or hidden together. At the
 * same time, it sets "Show" on its own animator.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarNetwork : MonoBehaviour
{
    [SerializeField]
    private Transform starParent;

    [SerializeField]
    private Animator animator;

    private List<StarFlicker> stars = new List<StarFlicker>();

    public void Awake()
    {
        // Only direct children of starParent are scanned, and children without a StarFlicker are
        // skipped.
        foreach (Transform child in this.starParent)
        {
            var flicker = child.gameObject.GetComponent<StarFlicker>();
            if(flicker != null)
            {
                this.stars.Add(flicker);
            }
        }
    }

    public void Show()
    {
        foreach (var star in this.stars)
        {
            // Each star waits its own random delay, so stars appear one by one while the network
            // animator changes immediately.
            star.Show();
        }
        this.animator.SetBool("Show", true);
    }

    public void Hide()
    {
        foreach (var star in this.stars)
        {
            star.Hide();
        }
        this.animator.SetBool("Show", false);
    }
}
