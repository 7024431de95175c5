/*
 * Drives the Astral character's animator, music state and appearance sounds through awaitable
 * sequences: appear, teleport and disappear. Each callback-based sequence sets an animator
 * parameter, raises a private flag and then waits until a matching public Callback_ method clears
 * that flag, so the caller's await completes only when that callback runs. The time-based variants
 * skip the flags and wait a fixed span of unscaled time instead. A static Instance, set in Awake,
 * lets other code reach the controller.
 */
using Cysharp.Threading.Tasks;
using RenreDor;
using RenreDor.Audio;
using MoreMountains.Feedbacks;
using UnityEngine;

public class AstralMan_Controller : MonoBehaviour
{
    [SerializeField] private Animator mainAnimator;
    [SerializeField] private MMF_Player entry_mm_effects;
    [SerializeField] private MMF_Player smallRumble_mm_effects;
    /// <summary>
    /// Every Awake overwrites this, so if there are several controllers, the last one to wake is
    /// the one stored.
    /// </summary>
    public static AstralMan_Controller Instance;
    
    public void Awake()
    {
        Instance = this;
    }
    
    public void AnimEvent_SmallRumble()
    {
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Medium);
    }
    public void AnimEvent_EntryShake()
    {
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
    }
    public void AnimEvent_ExitShake()
    {
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
    }
    
    
    // START
    private bool inStartAppearance = false;
    private bool inStartAppearance_EarlyExit = false;
    public async UniTask StartAppearance(bool exitEarly = false)
    {
        // Forcing Enabled off first means the animator always sees a false-to-true change, even if
        // the character was already enabled.
        mainAnimator.SetBool("Enabled", false);
        
        // Give unity a second to do whatever the heck it wants with the flag
        await UniTask.WaitForSeconds(0.005f);
        
        AudioManager.SetMusicState(AudioManager.MusicState.Astral_Talking);
        AudioManager.Trigger(AudioTrigger.TriggerType.Astral_Appearance);
        
        mainAnimator.SetBool("Enabled", true);
        
        inStartAppearance = true;
        // Both flags are raised together, but only the one chosen by exitEarly is awaited, and the
        // other stays true until its own callback clears it.
        inStartAppearance_EarlyExit = true;

        if (exitEarly)
        {
            // This wait finishes only when Callback_StartAppearanceEarlyExitTriggered runs after
            // the flag was raised above.
            await UniTask.WaitUntil(() => !inStartAppearance_EarlyExit);
        }
        else
        {
            await UniTask.WaitUntil(() => !inStartAppearance);
        }
    }
    
    // START
    public async UniTask StartAppearance_SpecialTimeBased(float time = 2f)
    {
        mainAnimator.SetBool("Enabled", false);
        
        // Give unity a second to do whatever the heck it wants with the flag
        await UniTask.WaitForSeconds(0.005f);
        
        AudioManager.SetMusicState(AudioManager.MusicState.Astral_Talking);
        AudioManager.Trigger(AudioTrigger.TriggerType.Astral_Appearance);
        
        mainAnimator.SetBool("Enabled", true);
        
        // The second argument makes the wait use unscaled time, so changing Time.timeScale does
        // not stretch or shrink it.
        await UniTask.WaitForSeconds(time, true);
    }
    
    public void Callback_StartAppearanceTriggered()
    {
        inStartAppearance = false;
    }
    
    public void Callback_StartAppearanceEarlyExitTriggered()
    {
        inStartAppearance_EarlyExit = false;
    }
    
    
    // TELEPORT
    private bool inTeleport = false;
    public async UniTask Teleport()
    {
        AudioManager.Trigger(AudioTrigger.TriggerType.Map_TeleportNextArea);
        
        mainAnimator.SetBool("Enabled", true);
        mainAnimator.SetTrigger("Teleport");
        
        // Only Callback_TeleportTriggered clears this flag, and until then the await below keeps
        // the caller suspended.
        inTeleport = true;
        await UniTask.WaitUntil(() => !inTeleport);
    }
    
    public async UniTask Teleport_FixedDelay(float delaySeconds, bool supressAudio = false)
    {


        if (!supressAudio)
        {
            AudioManager.Trigger(AudioTrigger.TriggerType.Map_TeleportNextArea);
        }
        
        mainAnimator.SetBool("Enabled", true);
        mainAnimator.SetTrigger("Teleport");
        
        await UniTask.WaitForSeconds(delaySeconds, true);
    }
    
    public void Callback_TeleportTriggered()
    {
        inTeleport = false;
    }
    
    public void InstantAppearance()
    {
        mainAnimator.SetBool("Enabled", true);
        mainAnimator.SetTrigger("InstantAppearance");
    }
    
    
    
    
    
    // DISAPPEAR
    private bool inDisappearance = false;
    public async UniTask StartDisappearance(bool silent = false)
    {
        if (!silent)
        {
            AudioManager.Trigger(AudioTrigger.TriggerType.Astral_Disappearance);
        }
        
        mainAnimator.SetTrigger("Disappear");
        inDisappearance = true;
        await UniTask.WaitUntil(() => !inDisappearance);
        // Apart from the reset at the start of the appearance methods, this is the only place that
        // sets Enabled back to false, and it happens only after the disappear callback.
        mainAnimator.SetBool("Enabled", false);
    }
    
    public void Callback_DisappearanceTriggered()
    {
        inDisappearance = false;
    }
    
}
