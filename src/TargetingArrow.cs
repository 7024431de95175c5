/*
 * Draws a curved arrow from this object to the mouse, or to a held position, using a two-point
 * SpriteShape spline. While visible, each Update reads the mouse into targetingPosition, projects
 * it onto the plane through this object that faces the camera, converts it to local space and
 * rebuilds the spline to end at that point. The arrow's material and the hover-card label follow
 * SelectionManager's current targeting state. UpdateFromBoardManager moves the arrow's origin
 * toward the focus point of the selected sigil while keeping its depth from the camera.
 */
using Febucci.UI;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Visuals;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// This is the arrow that follows the mouse.
/// </summary>
public class TargetingArrow : MonoBehaviour
{
    [SerializeField] private SpriteShapeController ssController;
    [SerializeField] private SpriteShapeRenderer ssRenderer;
    [SerializeField] private SpriteRenderer endSprite;
    [SerializeField] private SpriteRenderer startSprite;
    [SerializeField] private Camera mainCamera;
    
    [SerializeField, Space(8)]
    private Material hoverMaterial;
    [SerializeField] private Material defaultMaterial;
    
    [SerializeField] private Material hoverMaterialEnd;
    [SerializeField] private Material defaultMaterialEnd;
    
    [SerializeField] private GameObject hoverCardTextContainer;
    [SerializeField] private TMP_Text hoverCardTmp;
    [SerializeField] private TMP_Text hoverCardTmp_Secondary;

    private Vector2 targetingPosition;
    /// <summary>
    /// In Snap mode, UpdateTargetingPosition leaves targetingPosition unchanged, so the arrow's end
    /// stays where it last was.
    /// </summary>
    TargetingMode targetingMode = TargetingMode.Free;
    private bool IsVisible = false;
    
    private enum TargetingMode
    {
        Free,
        Snap
    }
    
    void Start()
    {
        SetVisible(false);
    }

    void Update()
    {
        if (IsVisible)
        {
            UpdateTargetingPosition();
            UpdateSpriteShape(CalculateTargetPoint());
        }
    }

    public void SetVisible(bool visible)
    {
        // The shape is rebuilt before the renderers are switched on, so a newly shown arrow starts
        // at the current mouse position instead of a stale one.
        UpdateTargetingPosition();
        UpdateSpriteShape(CalculateTargetPoint());
        IsVisible = visible;

        ssRenderer.enabled = visible;
        endSprite.enabled = visible;
        startSprite.enabled = visible;
    }

    public void ShowHoverCardName(SigilDefinition sigil)
    {
        if (sigil == null)
        {
            HideHoverCardName();
            return;
        }
        
        hoverCardTmp.text = sigil.GetLocalizedName();
        hoverCardTmp_Secondary.text = sigil.GetLocalizedName();
        
        hoverCardTextContainer.SetActive(true);
    }

    public void HideHoverCardName()
    {
        hoverCardTextContainer.SetActive(false);
    }

    private void UpdateTargetingPosition()
    {
        switch (targetingMode) 
        {
            case TargetingMode.Free:
                var newPos = (Vector2)Input.mousePosition;
                // Mouse readings outside the screen are ignored, and the last position inside the
                // screen is kept.
                if (newPos.x < 0 || newPos.y < 0 || newPos.x > Screen.width|| newPos.y > Screen.height)
                {
                    return;
                }
                targetingPosition = newPos;
                break;
            case TargetingMode.Snap:
                break;
        }
    }
    
    /// <summary>
    /// For example, a camera at (0,0,-10) facing +z and this object at (2,1,0) give a depth of 10,
    /// so the screen point lands on the plane z = 0 before it is converted to local space.
    /// </summary>
    private Vector3 CalculateTargetPoint()
    {
        // We want to map the target position in screenspace to a line in space perpendicular to the camera that
        // passes through our object. Screenspace's depth information isn't terribly helpful, so let's calculate
        // that. We'll use the distance from the camera of the "plane" defined by our point and the camera's orientation.
        float screenPointDepth = Vector3.Dot(transform.position - mainCamera.transform.position, mainCamera.transform.forward);
        
        // This yields us a world-space point which represents the position of targetingPosition if transformed by the
        // inverse of the camera transform.
        Vector3 targetWorldPoint = mainCamera.ScreenToWorldPoint(new Vector3(targetingPosition.x, targetingPosition.y, screenPointDepth));
        
        // We just transform that point to local space now.
        return transform.InverseTransformPoint(targetWorldPoint);
    }

    private void UpdateSpriteShape(Vector3 targetPointLocal)
    {
        var spriteShapeSpline = ssController.spline;
        
        // The spline is rebuilt from scratch on every call, with point 0 at this object's origin
        // and point 1 at the target.
        spriteShapeSpline.Clear();
        spriteShapeSpline.InsertPointAt(0, new Vector3(0, 0, 0));
        spriteShapeSpline.SetTangentMode(0, ShapeTangentMode.Continuous);
        // The upward right tangent makes the arrow leave its start heading along local +y and then
        // bend toward the target.
        spriteShapeSpline.SetRightTangent(0, new Vector3(0, 4, 0));
        spriteShapeSpline.InsertPointAt(1, targetPointLocal);
        spriteShapeSpline.SetTangentMode(1, ShapeTangentMode.Continuous);

        // If SelectionManager.Instance is null, all three checks are false and the default
        // materials are used.
        bool isTargetingEnemy = SelectionManager.Instance?.preTargetEnemy != null && SelectionManager.Instance.selectionState == SelectionManager.SelectionState.enemyTargeting;
        bool isTargetingSigil = SelectionManager.Instance?.preTargetSigil != null && SelectionManager.Instance.selectionState == SelectionManager.SelectionState.sigilOnBoardTargeting;
        bool isCurrentHoverCard = SelectionManager.Instance?.SelectionHoverCard() != null;
        
        if (isTargetingEnemy || isTargetingSigil || isCurrentHoverCard)
        {
            ssRenderer.materials = new[] { hoverMaterial, hoverMaterial };
            endSprite.material = hoverMaterialEnd; 
        }
        else
        {
            ssRenderer.materials = new[] { defaultMaterial, defaultMaterial };
            endSprite.material = defaultMaterialEnd;
        }

        // The name label appears only for on-board sigil targeting, so enemy targets and hover
        // cards highlight the arrow without showing a label.
        if (isTargetingSigil)
        {
            ShowHoverCardName(SelectionManager.Instance.preTargetSigil);
        }
        else
        {
            HideHoverCardName();
        }

        endSprite.gameObject.transform.localPosition = targetPointLocal;
        
        // Trigger SpriteShape update.
        ssController.RefreshSpriteShape();
    }

    // tl;dr: Project the end of the line to the same Z value around the new rotational focus point
    public bool UpdateFromBoardManager(BoardVisualizationManager boardManager)
    {
        // Without a sigil context there is no focus point, so the position is left unchanged and
        // false is returned.
        if(SelectionManager.Instance?.sigilContext == null)
            return false;
        
        var targetPointLocal = transform.position - mainCamera.transform.position;
        float screenPointDepth = Vector3.Dot(targetPointLocal, mainCamera.transform.forward);
        
        targetPointLocal = boardManager.FocusPointOfSigil(SelectionManager.Instance.sigilContext) - mainCamera.transform.position;
        float focalPointDepth = Vector3.Dot(targetPointLocal, mainCamera.transform.forward);
        
        // Scaling the camera-to-focus vector by the depth ratio puts the new origin on that ray at
        // the arrow's old camera depth. For example, an old depth of 10 and a focus depth of 20
        // move it halfway to the focus point. The focus point must lie in front of the camera for
        // the ratio to be positive.
        targetPointLocal *= screenPointDepth / focalPointDepth;
        
        transform.position = mainCamera.transform.position + targetPointLocal;

        return true;
    }
}
