/*
 * Stacks tooltips in a vertical layout and keeps the stack anchored to a world transform. Every
 * LateUpdate it converts that transform's position to viewport coordinates and subtracts a nudge
 * offset. TooltipManager creates the group and calls Initialize, which sets alignment, pivot,
 * follow target and camera. Generate then creates one Tooltip per term, and each tooltip later
 * calls NudgeScreenBounds to measure the stack and store the vertical shift and the left-edge
 * flag. When the left edge is crossed and alternate settings exist, LateUpdate re-initializes with
 * the alternate target, and the group destroys itself once its target is gone or inactive.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Rendering;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace RenreDor.Interface
{
    public class TooltipGroup : MonoBehaviour
    {
		[SerializeField] Tooltip tooltipPrefab;
		[SerializeField] RectTransform cachedRectTransform;
		[SerializeField] VerticalLayoutGroup layoutGroup;

		Transform followerTransform;
		Transform altFollowerTransform;
		/// <summary>
		/// Settings from the last Initialize. LateUpdate and Generate read them, so Initialize must
		/// run before either.
		/// </summary>
		TooltipGroupSettings cachedSettings;
		TooltipGroupSettings altCachedSettings;



		/// <summary>
		/// Per-group placement options: layout alignment, whether to copy the target's on-screen
		/// roll, and an input action whose last binding is shown after tooltip titles.
		/// </summary>
		[System.Serializable] public class TooltipGroupSettings
		{
			public TextAnchor alignment = TextAnchor.MiddleRight;
			public bool allowRotation;
			public InputActionReference hotkeyReference;
		}

		public Vector3 followTransformOffset = Vector3.zero;
		List<Tooltip> tooltips = new List<Tooltip>();

		Camera cachedCamera;
		/// <summary>
		/// Viewport-space offset subtracted from the anchor; NudgeScreenBounds sets its y.
		/// </summary>
		Vector3 nudgeAmount;



		public void Initialize(Transform sourceTransform, TooltipGroupSettings settings, Transform altSourceTransform = null, TooltipGroupSettings altSettings = null)
		{
			// Upper alignments pin the pivot to the top edge and lower ones to the bottom, so
			// tooltips grow away from the anchor point. Middle alignments keep the existing pivot.
			layoutGroup.childAlignment = settings.alignment;
			if (settings.alignment == TextAnchor.UpperCenter || settings.alignment == TextAnchor.UpperLeft || settings.alignment == TextAnchor.UpperRight)
			{
				cachedRectTransform.pivot = new Vector2(cachedRectTransform.pivot.x, 1f);
			}
			if (settings.alignment == TextAnchor.LowerCenter || settings.alignment == TextAnchor.LowerLeft || settings.alignment == TextAnchor.LowerRight)
			{
				cachedRectTransform.pivot = new Vector2(cachedRectTransform.pivot.x, 0f);
			}

			followerTransform = sourceTransform;
            altFollowerTransform = altSourceTransform;
			// Reparented under the manager's transform regardless of where it was instantiated.
			transform.SetParent(TooltipManager.Instance.cachedTransform);
			cachedSettings = settings;
            altCachedSettings = altSettings;
			cachedCamera = CameraRig.Instance.mainCamera;
		}



		public void LateUpdate()
		{

			if (followerTransform == null || !followerTransform.gameObject.activeInHierarchy)
			{
				Destroy(gameObject);
				return;
			}

            // Switches to the alternate target and settings for the rest of this frame. Initialize
            // is called without alternates, so afterwards altFollowerTransform is null and the
            // swap can happen only once.
            if (isLeftOffscreen && altFollowerTransform != null && altCachedSettings != null)
            {
                Initialize(altFollowerTransform, altCachedSettings);
            }

			Camera cam = TooltipManager.Instance.GetCamera();

			if (cachedSettings.allowRotation)
			{
				// The target's rotation relative to the camera is reduced to its z angle, so the
				// tooltip rolls with the target as seen on screen.
				float zEuler = (followerTransform.rotation * Quaternion.Inverse(cam.transform.rotation)).eulerAngles.z;
				cachedRectTransform.transform.rotation = Quaternion.Euler(Vector3.forward * zEuler);
			}




			// Min and max anchors are equal, so the rect hangs from a single viewport point. A
			// target at screen centre gives (0.5, 0.5), and a nudge y of 0.1 moves the anchor to
			// (0.5, 0.4).
			Vector3 followPosition = cam.WorldToViewportPoint(followerTransform.position + followTransformOffset);
			cachedRectTransform.anchorMax = followPosition - nudgeAmount;
			cachedRectTransform.anchorMin = followPosition - nudgeAmount;


		}

		/// <summary>
		/// Merges the world corners of every tracked tooltip into one box, projects its min and max
		/// to screen pixels, and expresses any overflow as a fraction of screen height. On a
		/// 1080-pixel screen with the top at y=1188, nudge y becomes 108/1080 = 0.1, which
		/// LateUpdate subtracts to move the stack down. A bottom below 0 gives a negative y, moving
		/// it up. If both edges overflow, the top check wins.
		/// </summary>
		public void NudgeScreenBounds()
		{
			Vector3[] v = new Vector3[4];

			Bounds bounds = new Bounds();

			foreach (Tooltip tooltip in tooltips)
			{
				tooltip.GetRectTransform().GetWorldCorners(v);

				for (int i = 0; i < 4; i++)
				{
					bounds.Encapsulate(v[i]);
				}
			}

			Vector3 screenSpace_BottomLeft = cachedCamera.WorldToScreenPoint(bounds.min);
			Vector3 screenSpace_TopRight = cachedCamera.WorldToScreenPoint(bounds.max);
			Vector3 newNudgeAmount = Vector3.zero;
			if (screenSpace_BottomLeft.y < 0f)
			{
				newNudgeAmount.y = screenSpace_BottomLeft.y / Screen.height;
			}
			if (screenSpace_TopRight.y > Screen.height)
			{
				newNudgeAmount.y = (screenSpace_TopRight.y - Screen.height) / Screen.height;
			}

            // Left overflow is only recorded here, not corrected; LateUpdate and Tooltip act on
            // it.
            isLeftOffscreen = screenSpace_BottomLeft.x < 0f;


			if (cachedSettings.allowRotation)
			{
				nudgeAmount = cachedRectTransform.rotation * nudgeAmount;
			}
			nudgeAmount = newNudgeAmount;
		}

		/// <summary>
		/// The new tooltip is tracked so that Clear and NudgeScreenBounds include it.
		/// </summary>
		public Tooltip GenerateElement()
		{
			Tooltip tooltip = Instantiate(tooltipPrefab, transform);
			tooltips.Add(tooltip);
			return tooltip;
		}

		public void Generate(List<DefinedTerm> definedTerms)
		{
			if(definedTerms == null)
			{
				return;
			}

			// The hotkey suffix is added only outside non-mouse mode and only when the action has
			// bindings. It uses the short display name of the last binding for the current
			// keyboard.
			string hotkeyString = "";
			if(!ControllerUIInputManager.Instance.InNonMouseMode)
			{
				if(cachedSettings.hotkeyReference != null)
				{
					if(cachedSettings.hotkeyReference.action.bindings.Count > 0)
					{
						hotkeyString = $" ({cachedSettings.hotkeyReference.action.bindings.Last().ToDisplayString(InputBinding.DisplayStringOptions.UseShortNames, Keyboard.current)})";
					}

				}
			}


			foreach(DefinedTerm definedTerm in definedTerms)
			{
				Tooltip tooltip = GenerateElement();
				tooltip.DisplayTooltip(definedTerm, this, hotkeyString);
			}
		}

		/// <summary>
		/// Single-term overload; it never adds a hotkey suffix.
		/// </summary>
		public void Generate(DefinedTerm definedTerm)
		{
			Tooltip tooltip = GenerateElement();
			tooltip.DisplayTooltip(definedTerm, this);
			
		}


		/// <summary>
		/// Destroys every tracked tooltip and empties the list. With destroy set, the group's own
		/// object is destroyed as well.
		/// </summary>
		public void Clear(bool destroy = false)
		{
			foreach(Tooltip tooltip in tooltips)
			{
				Destroy(tooltip.gameObject);
			}
			tooltips.Clear();

			if(destroy && gameObject != null)
			{
				Destroy(gameObject);
			}
		}

        public bool isLeftOffscreen = false;
    }
}
