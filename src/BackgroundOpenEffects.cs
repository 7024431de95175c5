/*
 * Animation event callbacks for screen shake: one starts a small ongoing rumble, one stops all
 * shake, and one plays a medium impulse.
 */
using UnityEngine;

public class BackgroundOpenEffects : MonoBehaviour
{
    private void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartRumble_AnimCallback()
    {
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.SmallOngoing);
    }

    public void StopRumble_AnimCallback()
    {
        ScreenShakeManager.StopAllShake();
    }

    public void OpenImpulse_AnimCallback()
    {
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Medium);
    }
}
