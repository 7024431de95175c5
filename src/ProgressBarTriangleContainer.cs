/*
 * Tints one meter triangle from its gradient, using a fullness from 0 to 1 and starting empty, and
 * on Pop plays an animation with a map highlight sound.
 */
using RenreDor.Audio;
using RenreDor.Combat;
using BrivoTro.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarTriangleContainer : MonoBehaviour
{
    [SerializeField] Image triangleImage;
    [SerializeField] Gradient colorGradient;
    [SerializeField] Animator animator;

    public void Start()
    {
        SetFullness(0f);
    }

    public void SetFullness (float fullness)
    {
        Color color = colorGradient.Evaluate(fullness);
        triangleImage.color = color;
    }

    public void Pop()
    {
        animator.SetTrigger("Pop");
        AudioManager.Trigger(AudioTrigger.TriggerType.Map_HighlightNode);
    }
}
