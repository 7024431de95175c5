/*
 * Gives a camera-shake prefab a single point where its shake channel can be set and where it can
 * destroy itself. Awake finds the rotation shaker on this object and the camera-shake feedback
 * inside the feedbacks list. SetChannel then sends both of them to the same channel.
 */
using Cysharp.Threading.Tasks;
using MoreMountains.Feedbacks;
using UnityEngine;

public class ScreenShakeFeedbackInstance : MonoBehaviour
{
    [SerializeField]
    private MMFeedbacks feedbacks;

    public MMFeedbackCameraShake shake;
    public MMCameraShakerRotation rotation;

    private void Awake()
    {
        rotation = this.GetComponent<MMCameraShakerRotation>();

        // If there are several camera-shake feedbacks, the last one in the list wins. If there are
        // none, shake keeps whatever value the inspector assigned.
        foreach (var feedback in feedbacks.Feedbacks)
        {
            if(feedback is MMFeedbackCameraShake shakeFeedback)
            {
                this.shake = shakeFeedback;
            }
        }
    }

    public void SetChannel(int channel)
    {
        this.shake.Channel = channel;
        // Both components must have been found, or this line throws.
        this.rotation.Channel = channel;
    }

    public void Destroy()
    {
        if(this.gameObject != null)
        {
            // Destroys the whole GameObject, not only this component.
            Destroy(this.gameObject);
        }
    }
}
