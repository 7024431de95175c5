using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton that handles the constant per-frame updating of the moon's size.
/// </summary>
public class MoonScaleSetter : MonoBehaviour
{
	/// <summary>
	/// A list of MoonScaleListener to rescale when the moon's size changes.
	/// </summary>
	private HashSet<MoonScaleListener> listeners = new HashSet<MoonScaleListener>();

	/// <summary>
	/// A singleton to check against when maintaining an updated reference to an instance of this class.
	/// </summary>
	public static MoonScaleSetter Instance;

	/// <summary>
	/// The current scale of the moon.
	/// </summary>
	public float scale = 1f;

	/// <summary>
	/// Frame-specific velocity value.
	/// </summary>
	private float scaleRefVelocity;

	/// <summary>
	/// A bool that determines whether or not the scale setter should attempt to smooth
	/// its desired scale over a set time.
	/// </summary>
	public bool lerpMode = true;

	/// <summary>
	/// The scale that the game is attempting to reach at a given moment.
	/// </summary>
	private float targetScale = 1f;

	/// <summary>
	/// The smoothing time used while the moon's scale interpolates to its goal.
	/// </summary>
	[SerializeField]
	private float lerpSpeed = 0.25f;

	/// <summary>
	/// A &quot;close enough&quot; threshold that snaps the entire moon to its target scale.
	/// </summary>
	private float closeEnoughThreshold = 0.001f;

	/// <summary>
	/// Helper function for the static version.
	/// </summary>
	/// <param name="listener"></param>
	/// <returns></returns>
	public static bool TryAddListener(MoonScaleListener listener)
	{
		// Returns false when no setter exists yet; a listener that initializes before the setter
		// is never registered.
		if (Instance == null) return false;

		return Instance.TryAddListener_NonStatic(listener);
	}

	/// <summary>
	/// Attempts to add an instance of MoonScaleListener to the listeners list, which will require it to re-scale whenever the moon is scaled up or down.
	/// </summary>
	/// <param name="listener"></param>
	/// <returns></returns>
	public bool TryAddListener_NonStatic(MoonScaleListener listener)
	{
		// HashSet.Add returns false for a duplicate, so a listener is pushed the current scale
		// only once, when it first joins.
		bool result = listeners.Add(listener);
		if (result)
		{
			listener.UpdateScale(this.scale);
		}

		return result;
	}

	/// <summary>
	/// Helper function for the static version.
	/// </summary>
	/// <param name="listener"></param>
	/// <returns></returns>
	public static bool TryRemoveListener(MoonScaleListener listener)
	{
		if (Instance == null) return false;

		return Instance.TryRemoveListener_NonStatic(listener);
	}

	/// <summary>
	/// Attempts to remove an instance of MoonScaleListener from the listeners list, which will prevent it from re-scaling whenever the moon is scaled up or down.
	/// </summary>
	/// <param name="listener"></param>
	/// <returns></returns>
	public bool TryRemoveListener_NonStatic(MoonScaleListener listener)
	{
		return listeners.Remove(listener);
	}

	/// <summary>
	/// Clears the singleton only when this object owns it, so a newer instance that has replaced it
	/// is left alone.
	/// </summary>
	private void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	/// <summary>
	/// Initialization.
	/// </summary>
	private void Awake()
	{
		Instance = this;

		// Starts at rest at scale 1 with lerp mode on.
		SetTargetScale(1f);
		this.scale = 1f;
	
	}

	/// <summary>
	/// Per-Frame Updating of the Moon's scale.
	/// </summary>
	private void Update()
	{
		if (lerpMode)
		{
			// SmoothDamp eases the scale toward the target over about lerpSpeed seconds, keeping
			// its velocity in scaleRefVelocity between frames.
			scale = Mathf.SmoothDamp(scale, targetScale, ref scaleRefVelocity, lerpSpeed);
			// Within 0.001 of the target, the scale snaps to it exactly and listeners get that
			// final value.
			if (Mathf.Abs(targetScale - scale) < closeEnoughThreshold)
			{
				scale = targetScale;

				UpdateListeners();
			}
		}
		
		// Listeners are notified only while the scale is still more than 0.001 from the target, so
		// they are not updated each frame once it has settled.
		if (Mathf.Abs(targetScale - scale) > closeEnoughThreshold)
		{
			UpdateListeners();
		}
	}

	/// <summary>
	/// Updates all the listeners in the listener list.
	/// </summary>
	private void UpdateListeners()
	{
		foreach (MoonScaleListener listener in listeners)
		{
			listener.UpdateScale(scale);
		}
	}

	/// <summary>
	/// Sets the scale immediately and disables Lerp Mode.
	/// </summary>
	/// <param name="scale"></param>
	private void SetScale(float scale)
	{
		// This sets only the value; listeners hear of it on a later frame if it differs from the
		// target by more than 0.001.
		this.scale = scale;
		lerpMode = false;
	}

	/// <summary>
	/// Sets the target scale and enables Lerp Mode.
	/// </summary>
	/// <param name="newTargetScale"></param>
	public void SetTargetScale(float newTargetScale)
	{
		// Turning lerp mode on again lets the scale ease from wherever it is now toward the new
		// target.
		lerpMode = true;
		targetScale = newTargetScale;
	}

	/// <summary>
	/// Used by the static instance of the Moon to reset the global scale of the moon to its normal size.
	/// </summary>
	public static void ResetScale()
	{
		// With no instance this does nothing, so the moon keeps whatever scale it had.
		if (Instance == null) return;

		Instance.SetTargetScale(1f);
	}

}
