/*
 * Drives the prison animation through an animator integer that counts broken chains, plus a
 * "Freed" bool. Callback methods play the chain-break sounds and screen shakes. The static
 * Instance is the last object to run Awake, and the static RemoveChain does nothing when no
 * instance exists.
 */
using RenreDor.Audio;
using UnityEngine;

public class ShackledPrison : MonoBehaviour
{
    public static ShackledPrison Instance;

    [SerializeField]
    private Animator animator;

    private void Awake()
    {
        Instance = this;
    }

    public static void RemoveChain()
    {
        if(Instance == null) return;
        Instance.RemoveChain_NonStatic();
    }

    public void RemoveChain_NonStatic()
    {
        // Reads the current count and writes it back plus one. There is no clamp, so a count of 3
        // becomes 4.
        animator.SetInteger("ChainsBroken", animator.GetInteger("ChainsBroken") + 1);
    }

    public void AddChain_NonStatic()
    {
        // Also unclamped, so repeated calls can push the count below zero.
        animator.SetInteger("ChainsBroken", animator.GetInteger("ChainsBroken") - 1);
    }

    public void AnimCallback_ChainBreak1()
    {
        AudioManager.Trigger(AudioTrigger.TriggerType.Special_Break_Chain1, false);
        // Needs a ScreenShakeManager instance; without one, this line throws.
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
    }

    public void AnimCallback_ChainBreak2()
    {
        AudioManager.Trigger(AudioTrigger.TriggerType.Special_Break_Chain2, false);
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
    }

    public void AnimCallback_ChainBreak3_AudioOnly()
    {
        // Plays only the third chain's sound. AnimCallback_ChainBreak3 does the shake and sets
        // Freed, with no sound.
        AudioManager.Trigger(AudioTrigger.TriggerType.Special_Break_Chain3, false);
    }

    public void AnimCallback_ChainBreak3()
    {
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        // "Freed" is only ever set true here, and nothing in this component sets it back to false.
        animator.SetBool("Freed", true);
    }
}
