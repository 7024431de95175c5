/*
 * Scene singleton that parents tooltip groups under itself and supplies the camera they project
 * with. GetCamera fetches the camera rig's main camera lazily, and fetches it again whenever the
 * cached one has been destroyed, assigning it to the tooltip canvas each time. NewTooltipGroup
 * instantiates a group and immediately initializes it with the caller's targets and settings.
 */
using RenreDor.Rendering;
using Sirenix.Utilities;
using UnityEngine;

namespace RenreDor.Interface
{
    public class TooltipManager : MonoBehaviour
    {
		public static TooltipManager Instance;
		[HideInInspector] public Transform cachedTransform;
		[SerializeField] Canvas tooltipCanvas;
		[SerializeField] TooltipGroup tooltipGroundPrefab;
		Camera cachedTooltipCamera;

		void Awake()
		{
			Instance = this;
			cachedTransform = transform;
		}

		public Camera GetCamera()
		{
			if(cachedTooltipCamera.SafeIsUnityNull())
			{
				cachedTooltipCamera = CameraRig.Instance.mainCamera;
				tooltipCanvas.worldCamera = cachedTooltipCamera;
			}

			return cachedTooltipCamera;
		}

		public TooltipGroup NewTooltipGroup(Transform sourceTransform, TooltipGroup.TooltipGroupSettings settings = null, Transform altTransform = null, TooltipGroup.TooltipGroupSettings altSettings = null)
		{
			TooltipGroup newGroup = Instantiate(tooltipGroundPrefab, transform);
			newGroup.Initialize(sourceTransform, settings, altTransform, altSettings);

			return newGroup;
		}
    }
}
