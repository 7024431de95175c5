/*
 * Destroys its own GameObject as soon as it wakes, taking every component on that object with it.
 */
using UnityEngine;

public class HideIfNotDemo : MonoBehaviour {
    private void Awake() 
    {
        Destroy(this.gameObject);
    }
}
