/*
 * Plays the star-streak visual effect along with a map encounter transition sound and an ongoing
 * small screen shake. It also keeps the shake keys so the shakes can be stopped later. Start calls
 * StopVFX, so the effect starts out stopped. Disabling or destroying the object stops every shake
 * it has recorded, and destroying it also clears the static Instance if that still points to this
 * object.
 */
using System.Collections.Generic;
using RenreDor.Audio;
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.VFX;

public class StarStreakManager : MonoBehaviour
{
    [SerializeField]
    private VisualEffect vfx;

    [SerializeField]
    private MMF_Player mmfPlayer;

    [SerializeField]
    private Animator animator;

    public static StarStreakManager Instance;

    private List<int> playingShakeKeys = new List<int>();

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        // Leaves the effect off until StartVFX is called.
        this.StopVFX();
    }

    public void StartVFX()
    {
        AudioManager.Trigger(AudioTrigger.TriggerType.Map_EncounterTransition, false);
        this.vfx.Play();
        if(ScreenShakeManager.Instance != null)
        {
            // The shake only starts when a ScreenShakeManager exists. Its key is recorded so the
            // ongoing shake can be stopped later.
            playingShakeKeys.Add(ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.SmallOngoing));
        }
    }

    public void StopVFX()
    {
        this.vfx.Stop();
        StopScreenshake();
    }

    private void StopScreenshake()
    {
        // The list is never cleared, so each call stops again every key recorded so far.
        foreach (var key in playingShakeKeys)
        {
            ScreenShakeManager.StopShake(key);
        }
    }

    public void OnDisable()
    {
        StopScreenshake();
    }

    public void OnDestroy()
    {
        StopScreenshake();
        
        // Clears the singleton only if it still refers to this object, so a newer instance is not
        // wiped.
        if(Instance == this)
        {
            Instance = null;
        }
    }
}
