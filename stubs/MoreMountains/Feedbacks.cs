// Stand-in for MoreMountains.Feedbacks (Feel): the feedback players and components the project
// touches. Written from the project's callers; they keep the values set and draw nothing. A feedback
// remembers when it was played so its duration runs out on the engine clock.
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.Feedbacks
{
    public class MMFeedbacks : MonoBehaviour
    {
        public List<MMFeedback> Feedbacks = new List<MMFeedback>();

        public virtual void PlayFeedbacks(Vector3 position, float feedbacksIntensity = 1f)
        {
        }
    }

    public class MMF_Player : MMFeedbacks
    {
        public List<MMF_Feedback> FeedbacksList = new List<MMF_Feedback>();

        // No prefab sets the list up here, so a missing feedback is added on first request.
        public T GetFeedbackOfType<T>() where T : MMF_Feedback, new()
        {
            foreach (MMF_Feedback feedback in FeedbacksList)
            {
                if (feedback is T found)
                {
                    return found;
                }
            }
            T added = new T();
            FeedbacksList.Add(added);
            return added;
        }
    }

    public class MMF_Feedback
    {
        public int Channel;
    }

    public class MMF_FloatingText : MMF_Feedback
    {
        public string Value;
    }

    public class MMFeedback : MonoBehaviour
    {
        public int Channel;
        public float FeedbackStartedAt { get; private set; }
        public float FeedbackTime => Time.time;
        public virtual float TotalDuration => 0f;

        public virtual void Initialization(GameObject owner)
        {
        }

        public virtual void Play(Vector3 position, float feedbacksIntensity = 1f)
        {
            FeedbackStartedAt = Time.time;
        }

        public virtual void Stop(Vector3 position, float feedbacksIntensity = 1f)
        {
        }
    }

    public class MMCameraShakeProperties
    {
        public float Duration = 0.2f;
        public float Amplitude = 2f;
        public float Frequency = 20f;
        public float AmplitudeX;
        public float AmplitudeY;
    }

    public class MMFeedbackCameraShake : MMFeedback
    {
        public bool RepeatUntilStopped;
        public MMCameraShakeProperties CameraShakeProperties = new MMCameraShakeProperties();

        public override float TotalDuration => CameraShakeProperties.Duration;
    }

    public class MMCameraShakerRotation : MonoBehaviour
    {
        public int Channel;
    }

    public class MMFloatingTextSpawner : MonoBehaviour
    {
        public int Channel;
    }

    public class MMWiggle : MonoBehaviour
    {
        public virtual void RestoreInitialValues()
        {
        }
    }
}
