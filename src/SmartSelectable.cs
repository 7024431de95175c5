/*
 * Extends Unity's Selectable with a separate navigation rule for each direction of controller or
 * keyboard movement. Each FindSelectableOn method first defers to ControllerUIInputManager's
 * forced navigation and then switches on that direction's MovementMode. The mode can block
 * movement, use an explicit target with ordered fallbacks, run a screen-space nearest search
 * through FindSelectable_Custom, limit that search to selectables under chosen parents, or step to
 * a neighbouring sibling. Selection state changes are mirrored onto an optional
 * SelectableControllerHighlight, and an optional centerOffsetTransform replaces this object's rect
 * wherever positions are measured.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenreDor.Rendering;
using Sirenix.Utilities;
using System.Linq;
using TMPro;
using UnityEngine.Serialization;
using Febucci.UI;

public class SmartSelectable : Selectable
{
    /// <summary>
    /// Chosen per direction. Automatic_Limited searches only selectables under that direction's
    /// parent list, Automatic_AxisCrushed scales away all but one axis before scoring,
    /// Automatic_Looping may wrap to the far side, and Hierarchy steps to an adjacent sibling.
    /// </summary>
    public enum MovementMode
    {
        None,
        Explicit,
        Automatic,
        Automatic_Looping,
        Hierarchy,

        Automatic_Limited,
        Automatic_AxisCrushed
    }

    /// <summary>
    /// When set, its rect stands in for this object's rect, both when this element searches and
    /// when other SmartSelectables measure toward it.
    /// </summary>
    [SerializeField] private Transform centerOffsetTransform;

    [SerializeField] public SelectableGroup selectableGroup;
    /// <summary>
    /// Tried in list order when the explicit target for that direction is missing or not
    /// interactable.
    /// </summary>
    [SerializeField] private List<Selectable> upSelectableFallback = new();
    [SerializeField] private List<Selectable> downSelectableFallback = new();
    [SerializeField] private List<Selectable> leftSelectableFallback = new();
    [SerializeField] private List<Selectable> rightSelectableFallback = new();
    [SerializeField] public MovementMode upMovement;
    [SerializeField] public MovementMode downMovement;
    [SerializeField] public MovementMode leftMovement;
    [SerializeField] public MovementMode rightMovement;
    [SerializeField] public Selectable upSelectable;
    [SerializeField] public Selectable downSelectable;
    [SerializeField] public Selectable leftSelectable;
    [SerializeField] public Selectable rightSelectable;

    [SerializeField] protected SelectableControllerHighlight selectableHighlight;

    /// <summary>
    /// Parent objects whose child selectables form the candidate set for Automatic_Limited in the
    /// matching direction.
    /// </summary>
    public List<GameObject> upLimitedParents = new();
    [SerializeField] public List<GameObject> downLimitedParents = new();
    [SerializeField] public List<GameObject> rightLimitedParents = new();
    [SerializeField] public List<GameObject> leftLimitedParents = new();


    /// <summary>
    /// Reused candidate set that SetLimitedSelectables clears and refills on each limited lookup;
    /// its contents only hold for the search that follows.
    /// </summary>
    HashSet<Selectable> allocatedLimitedSelectables = new();



    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        base.DoStateTransition(state, instant);

        // The highlight is on for Highlighted, Pressed and Selected, and off for every other
        // state, such as Normal or Disabled.
        if(selectableHighlight != null)
        {
            switch (state)
            {
                case SelectionState.Highlighted:
                case SelectionState.Pressed:
                case SelectionState.Selected:
                    selectableHighlight.SetSelected(true);
                    break;

                default:
                    selectableHighlight.SetSelected(false);
                    break;
            }
        }
    }
    /// <summary>
    /// Select and deselect events also drive the highlight directly, besides the state transitions
    /// above.
    /// </summary>
    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);

        if(selectableHighlight != null)
        {
            selectableHighlight.SetSelected(false);
        }
    }

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);

        if(selectableHighlight != null)
        {
            selectableHighlight.SetSelected(true);
        }
    }


    /// <summary>
    /// Forced navigation takes priority over upMovement; otherwise the mode picks the target.
    /// Returning null gives Unity's navigation nothing to move to, so focus stays put.
    /// </summary>
    public override Selectable FindSelectableOnUp()
    {
        // Override free-roaming navigation when navigation is forced
        if (ControllerUIInputManager.ForceNavigation(out Selectable forcedUp))
        {
            return forcedUp;
        }

        switch (upMovement) 
        {
            case MovementMode.None:
                return null;
            
            case MovementMode.Explicit:
                // The explicit target is used only when it exists and is interactable.
                if(upSelectable != null && upSelectable.IsInteractable())
                {
                    return upSelectable;
                }
                else
                {
                    //Validate Fallbacks
                    return GetFirstValid(upSelectableFallback);
                }

            case MovementMode.Automatic:
                return FindSelectable_Custom(Vector3.up, false, Vector3.one);

            case MovementMode.Automatic_AxisCrushed:
                // An axis factor of up keeps only the vertical offset, so horizontal distance
                // neither helps nor hurts the score.
                return FindSelectable_Custom(Vector3.up, false, Vector3.up);

            case MovementMode.Automatic_Limited:
                // Rebuilds the candidate set from upLimitedParents before the search reads it.
                SetLimitedSelectables(upLimitedParents);
                return FindSelectable_Custom(Vector3.up, false, Vector3.one, allocatedLimitedSelectables);
                
            case MovementMode.Automatic_Looping:
                return FindSelectable_Custom(Vector3.up, true, Vector3.one);

            case MovementMode.Hierarchy:
                // Up moves to the previous sibling under the same parent.
                return GetPreviousSibling();

            default:
                return FindSelectable_Custom(Vector3.up, false, Vector3.one); //Fallback
        }
    }
    /// <summary>
    /// GetComponentsInChildren also returns selectables on the parents themselves and on nested
    /// children; the HashSet drops repeats when parent lists overlap.
    /// </summary>
    private void SetLimitedSelectables(List<GameObject> limitedParents) 
    {
        // Store moves into the permenant Allocated culls.

        // Up, Down, Right, Left
        allocatedLimitedSelectables.Clear();
        
        for (int i = 0; i < limitedParents.Count; i++)
        {
            allocatedLimitedSelectables.AddRange(limitedParents[i].GetComponentsInChildren<Selectable>());
        }
    }

    /// <summary>
    /// Same order of checks as FindSelectableOnUp, using the down direction and the down lists;
    /// Hierarchy moves to the next sibling.
    /// </summary>
    public override Selectable FindSelectableOnDown()
    {
        // Override free-roaming navigation when navigation is forced
        if (ControllerUIInputManager.ForceNavigation(out Selectable forcedDown))
        {
            return forcedDown;
        }

        switch (downMovement)
        {
            case MovementMode.None:
                return null;

            case MovementMode.Explicit:
                if (downSelectable != null && downSelectable.IsInteractable())
                {
                    return downSelectable;
                }
                else
                {
                    //Validate Fallbacks
                    return GetFirstValid(downSelectableFallback);
                }

            case MovementMode.Automatic:
                return FindSelectable_Custom(Vector3.down, false, Vector3.one);

            case MovementMode.Automatic_AxisCrushed:
                return FindSelectable_Custom(Vector3.down, false, Vector3.up);

            case MovementMode.Automatic_Limited:
                SetLimitedSelectables(downLimitedParents);
                return FindSelectable_Custom(Vector3.down, false, Vector3.one, allocatedLimitedSelectables);

            case MovementMode.Automatic_Looping:
                return FindSelectable_Custom(Vector3.down, true, Vector3.one);

            case MovementMode.Hierarchy:
                return GetNextSibling();

            default:
                return FindSelectable_Custom(Vector3.down, false, Vector3.one); //Fallback
        }
    }

    /// <summary>
    /// Mirrors the other directions; Automatic_AxisCrushed passes Vector3.right, which keeps only
    /// the horizontal offset.
    /// </summary>
    public override Selectable FindSelectableOnLeft()
    {
        // Override free-roaming navigation when navigation is forced
        if (ControllerUIInputManager.ForceNavigation(out Selectable forcedLeft))
        {
            return forcedLeft;
        }

        switch (leftMovement)
        {
            case MovementMode.None:
                return null;

            case MovementMode.Explicit:
                if (leftSelectable != null && leftSelectable.IsInteractable())
                {
                    return leftSelectable;
                }
                else
                {
                    //Validate Fallbacks
                    return GetFirstValid(leftSelectableFallback);
                }

            case MovementMode.Automatic:
                return FindSelectable_Custom(Vector3.left, false, Vector3.one);

            case MovementMode.Automatic_AxisCrushed:
                return FindSelectable_Custom(Vector3.left, false, Vector3.right);

            case MovementMode.Automatic_Limited:
                SetLimitedSelectables(leftLimitedParents);
                return FindSelectable_Custom(Vector3.left, false, Vector3.one, allocatedLimitedSelectables);

            case MovementMode.Automatic_Looping:
                return FindSelectable_Custom(Vector3.left, true, Vector3.one);

            case MovementMode.Hierarchy:
                return GetNextSibling();

            default:
                return FindSelectable_Custom(Vector3.left, false, Vector3.one); //Fallback
        }
    }

    public override Selectable FindSelectableOnRight()
    {
        // Override free-roaming navigation when navigation is forced
        if (ControllerUIInputManager.ForceNavigation(out Selectable forcedRight))
        {
            return forcedRight;
        }

        switch (rightMovement)
        {
            case MovementMode.None:
                return null;

            case MovementMode.Explicit:
                if (rightSelectable != null && rightSelectable.IsInteractable())
                {
                    return rightSelectable;
                }
                else
                {
                    //Validate Fallbacks
                    return GetFirstValid(rightSelectableFallback);
                }

            case MovementMode.Automatic:
                return FindSelectable_Custom(Vector3.right, false, Vector3.one);

            case MovementMode.Automatic_AxisCrushed:
                return FindSelectable_Custom(Vector3.right, false, Vector3.right);

            case MovementMode.Automatic_Limited:
                SetLimitedSelectables(rightLimitedParents);
                return FindSelectable_Custom(Vector3.right, false, Vector3.one, allocatedLimitedSelectables);

            case MovementMode.Automatic_Looping:
                return FindSelectable_Custom(Vector3.right, true, Vector3.one);

            case MovementMode.Hierarchy:
                return GetPreviousSibling(); //Same principal, but with SiblingIndex - 1

            default:
                return FindSelectable_Custom(Vector3.right, false, Vector3.one); //Fallback
        }
    }

    /// <summary>
    /// Returns the closest selecatble to you in the direction specified.
    /// Adjust the axis factor to control the bias towards proximity to x,y,z axis respectively.
    /// When forcedSelectables is given, only those selectables are considered.
    /// 
    /// Note that for Scroll lists, it naturally handles and will favor selectables within the list.
    /// </summary> 
    protected Selectable FindSelectable_Custom(Vector3 dir, bool wrapAround, Vector3 axisFactor, HashSet<Selectable> forcedSelectables = null)
    {      
        dir = dir.normalized;
        // Direction in this object's local space, used to pick the point on its own rect edge that
        // faces the move.
        Vector3 refDir = Quaternion.Inverse(transform.rotation) * dir;

        Vector3 from = Vector3.zero;
        if (centerOffsetTransform == null)
        {
            // The search starts from the rect edge facing the move, not the centre, so neighbours
            // just past that edge count as close.
            from = transform.TransformPoint(GetPointOnRectEdge(transform as RectTransform, refDir));
        }
        else
        {
            from = centerOffsetTransform.TransformPoint(GetPointOnRectEdge(centerOffsetTransform as RectTransform, refDir));
        }

        // Without CameraRig or its camera, positions stay in world space and the same scoring runs
        // on them.
        Camera camera = null;
        if (CameraRig.Instance != null)
        {
            camera = CameraRig.Instance.mainCamera;
        }

        //Convert the "from" vector to a screenspace vector, from which we will measure by our axis.
        if(camera != null)
        {
            from = camera.WorldToScreenPoint(from);
            // Depth is dropped so only screen x and y count toward direction and distance.
            from.z = 0;
        }

        float maxScore = Mathf.NegativeInfinity;
        float maxFurthestScore = Mathf.NegativeInfinity;
        float score;
        bool wrap = wrapAround;

        Selectable bestPick = null;
        Selectable bestFurthestPick = null;

        // Walks Unity's registry of active selectables; only the first s_SelectableCount entries
        // are live.
        for (int i = 0; i < Selectable.s_SelectableCount; ++i)
        {
            Selectable sel = Selectable.s_Selectables[i];

            if (sel == this)
                continue;

            // With a forced set, anything outside it is skipped, even selectables that would be
            // closer.
            if (forcedSelectables != null && !forcedSelectables.Contains(sel))
                continue;

            if (!sel.IsInteractable())
                continue;

            // Selectables whose navigation mode is None cannot be reached from any direction.
            if (sel.navigation.mode == Navigation.Mode.None)
                continue;

            Transform selTransform = sel.transform;
            var selRect = sel.transform as RectTransform;
            // The target point is the rect centre in local space, or the local origin for
            // transforms without a rect.
            Vector3 selCenter = selRect != null ? (Vector3)selRect.rect.center : Vector3.zero;

            SmartSelectable smartSelectable = sel as SmartSelectable;
            if (smartSelectable != null && smartSelectable.centerOffsetTransform != null)
            {
                selRect = smartSelectable.centerOffsetTransform as RectTransform;
                selTransform = smartSelectable.centerOffsetTransform;
                //Get the center of either the Selectable of the SmartSelectable, if true we re-assign browsing real quick
                //this way we can assure the math below is consistent.
                selCenter = selRect != null ? (Vector3)selRect.rect.center : Vector3.zero;
            }

            //using the selTransform, we calculate it's global position. With this, we can use this to define that element's
            //location in our from center, and so on.
            Vector3 localPosition = selTransform.TransformPoint(selCenter);

            //Convert the "from" vector to a screenspace vector, from which we will measure by our axis.
            //Assumes an orthographic viewpoint.
            if (camera != null)
            {
                localPosition = camera.WorldToScreenPoint(localPosition);
                localPosition.z = 0;
            }


            // Offset from this element's edge point to the candidate centre, in screen pixels when
            // a camera exists.
            Vector3 myVector = localPosition - from;

            // axisFactor weights or zeroes components; with Vector3.up, (300, 100, 0) becomes (0,
            // 100, 0).
            myVector = Vector3.Scale(myVector, axisFactor);


            //We play back our already Local-ified direction, to once again calculate vectors in Screenspace.
            float dot = Vector3.Dot(dir, myVector);
            // If element is in wrong direction and we have wrapAround enabled, check it's score anyway.
            if (wrap && dot < 0)
            {
                // When wrapping is on and the candidate lies behind, the score grows with both
                // alignment and distance, so the farthest selectable on the opposite side is kept
                // as the wrap target. Example moving up: (0,-300) scores 300*90000, beating
                // (0,-100) at 100*10000.
                score = -dot * myVector.sqrMagnitude;

                if (score > maxFurthestScore)
                {
                    maxFurthestScore = score;
                    bestFurthestPick = sel;
                }
                continue;
            }

            // Perpendicular and backward candidates are dropped; with wrapping on, only exactly
            // perpendicular ones reach this check.
            if (dot <= 0)
                continue;

            // Dividing the projected distance by the squared distance favours close, well-aligned
            // candidates. Example moving up: (0,100) scores 100/10000 = 0.01, while (0,200) and
            // (100,100) each score 0.005, so the straight nearby one wins.
            score = dot / myVector.sqrMagnitude;

            if (score > maxScore)
            {
                maxScore = score;
                bestPick = sel;
            }
        }

        // The wrap target is used only when nothing lies ahead.
        if (wrap && null == bestPick)
        {
            return bestFurthestPick;
        }

        return bestPick;
    }



    // Selectable Functions ================

    static Vector3 GetPointOnRectEdge(RectTransform rect, Vector2 dir)
    {
        // A missing rect yields the local origin, so the search starts from the transform's own
        // position; a Vector3 passed in also loses its z here.
        if (rect == null)
            return Vector3.zero;

        // Dividing by the larger component pushes the direction out onto the unit square so it
        // lands on the rect border. Example: (0.6, 0.8) becomes (0.75, 1); on a 200x100 rect
        // centred at the origin that gives (75, 50). A zero direction gives the centre.
        if (dir != Vector2.zero)
            dir /= Mathf.Max(Mathf.Abs(dir.x), Mathf.Abs(dir.y));

        dir = rect.rect.center + Vector2.Scale(rect.rect.size, dir * 0.5f);

        return dir;
    }

    //Extra Functions

    public Selectable GetFirstValid(List<Selectable> selectables)
    {
        // Returns the first interactable entry in list order, or null when none qualifies or the
        // list is empty.
        for (int i = 0; i < selectables.Count; i++)
        {
            if (selectables[i].IsInteractable())
            {
                return selectables[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Allows for programmatics to use a right click on a selectable to call the Detail Info Canvas.
    /// </summary>
    public virtual void OnRequestDetail()
    {

    }
    private Selectable GetNextSibling()
    {
        // Looks one child further under the same parent; null past the last child or when that
        // child has no Selectable.
        int nextIndex = transform.GetSiblingIndex() + 1;
        if (nextIndex < 0 || nextIndex >= transform.parent.childCount)
        {
            return null;
        }

        transform.parent.GetChild(nextIndex).TryGetComponent<Selectable>(out Selectable nextSelectable);
        return nextSelectable;
    }
    private Selectable GetPreviousSibling()
    {
        // For the first child the index becomes -1, which the range check turns into null.
        int nextIndex = transform.GetSiblingIndex() - 1;
        if (nextIndex < 0 || nextIndex >= transform.parent.childCount)
        {
            return null;
        }

        transform.parent.GetChild(nextIndex).TryGetComponent<Selectable>(out Selectable nextSelectable);
        return nextSelectable;
    }
}
