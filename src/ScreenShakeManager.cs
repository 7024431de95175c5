/*
 * Spawns camera-shake feedback instances as children of this object and tracks them so they can be
 * stopped or cleaned up. Each Shake call resolves a preset or default settings into a
 * ScreenshakeSettings, then configures and plays a new instance and returns an integer key.
 * Repeating shakes are kept by key until StopShake or StopAllShake ends them, while one-shot
 * shakes sit in a set that is pruned whenever a later Shake runs. GetTotalShake combines the
 * current offsets of all children, and a bool setting read at Awake and on every setting write can
 * turn off new shakes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Feedbacks;
using UnityEngine.Events;
using RenreDor.Settings;

public class ScreenShakeManager : MonoBehaviour
{
	[SerializeField]
	private static int CAMERA_SHAKE_CHANNEL = 0;

	[SerializeField] private ScreenShakeFeedbackInstance screenShakeInstancePrefab;

	[Serializable]
	public class ScreenshakeSettings
	{
		public bool repeatUntilStopped = false;
		public float duration = 0.1f;
		public float amplitude = 0.2f;
		public float frequency = 12f;
	}

	/// <summary>
	/// Keys start at 0 and grow by one per successful Shake call, so -1 can signal that no shake
	/// was started.
	/// </summary>
	private static int nextFeedbackKey = 0;

	/// <summary>
	/// Repeating shakes, looked up by their key; each stays here until it is stopped explicitly.
	/// </summary>
	private static Dictionary<int, ScreenShakeFeedbackInstance> activeFeedbacks = new Dictionary<int, ScreenShakeFeedbackInstance>();
	/// <summary>
	/// One-shot shakes, removed only by CleanUpTemporaryFeedbacks once their elapsed time exceeds
	/// their total duration.
	/// </summary>
	private static HashSet<ScreenShakeFeedbackInstance> temporaryFeedbacks = new HashSet<ScreenShakeFeedbackInstance>();

	public enum ShakePresetType
	{
		Tiny = 5,
		Small = 10,
		Medium = 15,
		Large = 20,
		Massive = 25,
		SmallOngoing = 110,
		MediumOngoing = 115
	}

	[Serializable] public struct ShakePreset
	{
		public ShakePresetType type;
		public ScreenshakeSettings settings;
	}
	[SerializeField] private List<ShakePreset> presets;

	private bool allowScreenshake = true;

	public struct ScreenShakeInfo
	{
		public Vector3 position;
		public Quaternion rotation;
	}

    private void Awake()
    {
		Instance = this;
	    
		activeFeedbacks = new Dictionary<int, ScreenShakeFeedbackInstance>();

	    // Reads the stored value once so the flag matches the saved setting before any write event
	    // arrives.
	    OnSettingUpdated("screenshakeEnabled");

	    // The event fires for any bool setting that is written; OnSettingUpdated ignores every key
	    // except screenshakeEnabled.
	    SettingsBinder<bool>.dataWrittenGlobal.AddListener(key =>
		{
			OnSettingUpdated(key);
		});

    }

    private void OnSettingUpdated(string editedSetting)
    {
	    // If there's some difference between the key we edited and
	    // the one we're binding to, return
	    if (editedSetting != "screenshakeEnabled") return;
	    allowScreenshake = SettingsBinder<bool>.LoadFromKey(editedSetting);
    }

    public static ScreenShakeManager Instance;

    private static int GetNextFeedbackKey()
    {
	    int returnValue = nextFeedbackKey;
	    ++nextFeedbackKey;
	    return returnValue;
    }

    public int Shake(ShakePresetType presetType)
    {
	    // Linear search: the first preset with the requested type wins, and -1 is returned when
	    // the list has no match.
	    foreach (ShakePreset preset in presets)
	    {
		    if (preset.type == presetType)
		    {
			    return Shake(preset.settings);
		    }
	    }

	    return -1;
    }

    public int Shake()
    {
	    return Shake(new ScreenshakeSettings());
    }

	public int Shake(ScreenshakeSettings settings)
    {
	    // Returns -1 without spawning anything when shaking is switched off in settings.
	    if (Instance == null || !allowScreenshake)
	    {
		    return -1;
	    }
	    int feedbackKey = GetNextFeedbackKey();
	    // Parenting the instance under this transform is what lets GetTotalShake pick up its
	    // offset.
	    ScreenShakeFeedbackInstance feedbackInstance = Instantiate(screenShakeInstancePrefab, gameObject.transform);
	    feedbackInstance.shake.Initialization(feedbackInstance.gameObject);
	    feedbackInstance.shake.Channel = CAMERA_SHAKE_CHANNEL;
	    feedbackInstance.shake.CameraShakeProperties.Amplitude = settings.amplitude;
	    feedbackInstance.shake.CameraShakeProperties.AmplitudeX = settings.amplitude;
	    feedbackInstance.shake.CameraShakeProperties.AmplitudeY = settings.amplitude;
	    feedbackInstance.shake.CameraShakeProperties.Frequency = settings.frequency;
	    feedbackInstance.shake.RepeatUntilStopped = settings.repeatUntilStopped;
	    if (!settings.repeatUntilStopped)
	    {
		    feedbackInstance.shake.CameraShakeProperties.Duration = settings.duration;
	    }
	    else
	    {
		    // A repeating shake gets the largest float as its duration, so it keeps running until
		    // StopShake ends it.
		    feedbackInstance.shake.CameraShakeProperties.Duration = float.MaxValue;
	    }
	    
	    feedbackInstance.SetChannel(feedbackKey);
	    feedbackInstance.shake.Play(Vector3.zero, 1f);

	    // Only repeating shakes are stored by key, so StopShake finds no entry for a one-shot
	    // shake's returned key and does nothing.
	    if (settings.repeatUntilStopped)
	    {
		    activeFeedbacks.Add(feedbackKey, feedbackInstance);
	    }
	    else
	    {
		    temporaryFeedbacks.Add(feedbackInstance);
	    }
	    
	    // Finished one-shot instances are destroyed only here, so each one persists until the next
	    // Shake call.
	    CleanUpTemporaryFeedbacks();

	    return feedbackKey;
    }

    private void CleanUpTemporaryFeedbacks()
    {
	    HashSet<ScreenShakeFeedbackInstance> feedbacksToDestroy = new HashSet<ScreenShakeFeedbackInstance>();
	    foreach (ScreenShakeFeedbackInstance feedbackInstance in temporaryFeedbacks)
	    {
		    if (feedbackInstance.shake.FeedbackTime - feedbackInstance.shake.FeedbackStartedAt >
		        feedbackInstance.shake.TotalDuration)
		    {
			    feedbacksToDestroy.Add(feedbackInstance);
		    }
	    }

	    foreach (ScreenShakeFeedbackInstance feedback in feedbacksToDestroy)
	    {
		    if (feedback != null && feedback.gameObject != null)
		    {
			    Destroy(feedback.gameObject);
			    temporaryFeedbacks.Remove(feedback);
		    }
	    }
    }

    public static void StopAllShake()
    {
	    // The keys are copied first because StopShake removes entries, and changing a Dictionary
	    // while enumerating it throws.
	    List<int> toStop = new List<int>(activeFeedbacks.Keys);
	    foreach (int shakeKey in toStop)
	    {
		    StopShake(shakeKey);
	    }
    }

    public static void StopShake(int key)
    {
	    // Unknown keys are ignored, including -1 and the keys of one-shot shakes.
	    if (!activeFeedbacks.ContainsKey(key))
	    {
		    return;
	    }
	    activeFeedbacks[key].shake.Stop(Vector3.zero, 1f);
	    activeFeedbacks[key].Destroy();
	    activeFeedbacks.Remove(key);
    }

    public ScreenShakeInfo GetTotalShake()
    {
	    Vector3 totalPositionOffset = new Vector3(0, 0, 0);
	    Quaternion totalRotationOffset = Quaternion.identity;

	    // Offsets of every child add up. For example, children at local positions (0.1,0,0) and
	    // (0,0.2,0) give (0.1,0.2,0). Rotations are multiplied in child order.
	    foreach (Transform child in transform)
	    {
		    totalPositionOffset += child.localPosition;
		    totalRotationOffset *= child.localRotation;
	    }

	    ScreenShakeInfo returnValue = new ScreenShakeInfo
	    {
		    position = totalPositionOffset,
		    rotation = totalRotationOffset
	    };

	    return returnValue;
    }
}
