/*
 * Plays the startup splash animation once, on the run where the static playSplashScreen flag is
 * set; otherwise it switches to menu music and removes itself at once. While playing, it pushes
 * its controller UI layout, waits, and triggers the animator. Its public callbacks start the
 * camera rig animation and finally clear the layout and destroy the object.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using RenreDor.UI;
using Sirenix.Utilities;
using RenreDor.Audio;


public class SplashScreenManager : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private bool allowInEditor;
    
    [SerializeField] private Animator cameraRigAnimator;
    public float delay = 0.7f;

    public static bool playSplashScreen;

    public ControllerUIInputManager.ControllerUILayout layout;

    // Start is called before the first frame update
    void Start()
    {
        if (!playSplashScreen)
        {
            AudioManager.SetMusicState(AudioManager.MusicState.Menu);
            DestroyImmediate(gameObject);
            return;
        }
        
        // Cleared before the animation starts, so later calls to Start skip the splash.
        playSplashScreen = false;
        SplashScreenStart().Forget();
    }

    private async UniTask SplashScreenStart() 
    {

        //Set up controller UI
        ControllerUIInputManager.Instance.AddUILayout(layout);

        await UniTask.NextFrame();
        ControllerUIInputManager.Instance.AddUILayout(layout);

        if (!animator.SafeIsUnityNull())
        {
            AudioManager.SetMusicState(AudioManager.MusicState.Menu);
            // The second argument makes the wait ignore Time.timeScale.
            await UniTask.WaitForSeconds(delay, true);
            animator.SetTrigger("Play");
        }
    }

    public void SplashScreenComplete() 
    {
        ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);
        Destroy(gameObject);
    }


    public void AnimCallback_StartCameraEase() 
    {

        if (cameraRigAnimator != null)
        {
            cameraRigAnimator.SetTrigger("Play");
        }
    }
}
