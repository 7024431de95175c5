/*
 * Exposes the most recently awakened instance through a static field, along with a method that
 * plays its visual effect and one that returns its animation centre transform.
 */
using UnityEngine;
using UnityEngine.VFX;

public class ViewDeckButtonVFX : MonoBehaviour
{
    public static ViewDeckButtonVFX Instance;

    [SerializeField]
    private VisualEffect vfx;

    [SerializeField]
    private Transform animationCenter;

    private void Awake()
    {
        Instance = this;
    }

    public void Play()
    {
        vfx.Play();
    }

    public Transform GetAnimationCenter()
    {
        return animationCenter;
    }
}
