// Stand-in for UnityEngine (engine UI layout core): RectTransform with the anchor/pivot maths,
// RectTransformUtility, Canvas, CanvasGroup, ICanvasRaycastFilter and TextAnchor. Written from the
// project's callers; draws nothing, each component keeps the state the code sets.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        [SerializeField] Vector2 anchorMinField = new Vector2(0.5f, 0.5f);
        [SerializeField] Vector2 anchorMaxField = new Vector2(0.5f, 0.5f);
        [SerializeField] Vector2 pivotField = new Vector2(0.5f, 0.5f);
        [SerializeField] Vector2 sizeDeltaField = new Vector2(100f, 100f);

        public Vector2 anchorMin
        {
            get { return anchorMinField; }
            set { Keep(() => anchorMinField = value); }
        }

        public Vector2 anchorMax
        {
            get { return anchorMaxField; }
            set { Keep(() => anchorMaxField = value); }
        }

        public Vector2 pivot
        {
            get { return pivotField; }
            set { pivotField = value; }
        }

        public Vector2 sizeDelta
        {
            get { return sizeDeltaField; }
            set { sizeDeltaField = value; }
        }

        // Position of the pivot relative to the anchors' reference point in the parent.
        public Vector2 anchoredPosition
        {
            get { return (Vector2)localPosition - AnchorReference(); }
            set
            {
                Vector2 p = AnchorReference() + value;
                localPosition = new Vector3(p.x, p.y, localPosition.z);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                sizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - pivot);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                if (parent is RectTransform p)
                {
                    Vector2 ps = p.rect.size;
                    size += Vector2.Scale(anchorMax - anchorMin, ps);
                }
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        Vector2 AnchorReference()
        {
            if (parent is not RectTransform p)
            {
                return Vector2.zero;
            }
            Rect pr = p.rect;
            Vector2 a = anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot);
            return new Vector2(pr.x + a.x * pr.width, pr.y + a.y * pr.height);
        }

        // Changing the anchors keeps the anchored position, as the engine does.
        void Keep(System.Action change)
        {
            Vector2 kept = anchoredPosition;
            change();
            anchoredPosition = kept;
        }

        // Bottom-left, top-left, top-right, bottom-right, in world space.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // An array that is null or holds fewer than four elements throws here, whereas Unity
            // logs an error and leaves the array untouched.
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.x, r.y, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(r.x, r.y + r.height, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(r.x + r.width, r.y + r.height, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(r.x + r.width, r.y, 0f));
        }
    }

    public static class RectTransformUtility
    {
        // The screen point is cast onto the rectangle's plane (through the camera when one is given).
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world = new Vector3(screenPoint.x, screenPoint.y, 0f);
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(screenPoint);
                Vector3 normal = rect.rotation * Vector3.forward;
                float along = Vector3.Dot(ray.direction, normal);
                if (along == 0f)
                {
                    return false;
                }
                // A plane behind the ray's origin still gives a point and true here, whereas Unity
                // uses Plane.Raycast, which returns false when the plane lies behind the ray.
                world = ray.origin + ray.direction * (Vector3.Dot(rect.position - ray.origin, normal) / along);
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        [field: SerializeField] public int sortingOrder { get; set; }

        [field: SerializeField] public Camera worldCamera { get; set; }

        [field: SerializeField] public RenderMode renderMode { get; set; }

        [field: SerializeField] public float planeDistance { get; set; } = 100f;

        /// <summary>
        /// The body is empty, unlike Unity, which brings every canvas's layout and geometry up to
        /// date.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public class CanvasGroup : Behaviour
    {
        [field: SerializeField] public float alpha { get; set; } = 1f;

        [field: SerializeField] public bool interactable { get; set; } = true;
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
