/*
 * Runs a step where the player picks a sigil for the left half, the right half, or both halves of
 * the board, and returns the picks. SelectMoons shows the panel and waits until
 * ConfirmButtonPressed clears inSelection. During that wait, UI buttons call SelectSigil_Sync and
 * CancelSigil for each side. Each pick goes through SelectionManager. SpawnBoardShape then expands
 * the sigil's shape, spawns a background sigil at that side's pose, grows the main board
 * container, and records the side's shape and positioning. CancelSigil and ClearBoardShapes undo
 * the spawned pieces, and UpdateConfirmButton allows confirming only once every requested side has
 * a sigil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using BrivoTro.Utilities;
using TMPro;
using Unity.Mathematics;
using UnityEngine;

public class BossMoonSelector : MonoBehaviour
{
  /// <summary>
  /// Chosen definitions per side. Each is null until picked and is set back to null by CancelSigil;
  /// SelectMoons returns them and UpdateConfirmButton tests them.
  /// </summary>
  private SigilDefinition leftSigil;
  private SigilDefinition rightSigil;
  /// <summary>
  /// Background sigils spawned on the board for each side, paired with the board-space shapes and
  /// positioning below; all three are cleared together.
  /// </summary>
  private Sigil leftSpawnedSigil;
  private Sigil rightSpawnedSigil;
  private List<SigilDefinition> sigilOptions = new List<SigilDefinition>();
  /// <summary>
  /// True while SelectMoons is waiting; only ConfirmButtonPressed sets it false, which ends that
  /// wait.
  /// </summary>
  private bool inSelection;
  /// <summary>
  /// Which sides the current SelectMoons call asked for; a side that was not requested never blocks
  /// confirming.
  /// </summary>
  private bool selectingLeft;
  private bool selectingRight;
  public Shape leftSpawnedShape;
  public Shape rightSpawnedShape;
  public BossMoonSelector.BossMoonPositioningDetail leftPositioning;
  public BossMoonSelector.BossMoonPositioningDetail rightPositioning;
  [SerializeField]
  private GameObject innerContainer;
  [SerializeField]
  private GameObject leftSelectButtonContainer;
  [SerializeField]
  private GameObject rightSelectButtonContainer;
  [SerializeField]
  private GenericButtonManager leftCancelButton;
  [SerializeField]
  private GenericButtonManager rightCancelButton;
  [SerializeField]
  private GenericButtonManager confirmButton;
  [SerializeField]
  public SigilDefinition.SigilReference boardBackgroundSigil;
  [SerializeField]
  private int3 leftMoonPose;
  /// <summary>
  /// Board positions of each half; SpawnBoardShape uses them as the spawn translation and
  /// EachTileExpandedFromSide shifts tiles by them.
  /// </summary>
  [SerializeField]
  private int3 rightMoonPose;
  [SerializeField]
  public SigilDefinition.SigilReference fallbackMoonSigil;

  /// <summary>
  /// The panel stays hidden until SelectMoons opens it.
  /// </summary>
  private void Awake() => this.innerContainer.SetActive(false);

  /// <summary>
  /// Returns one definition per requested side, left before right, so the list holds zero, one or
  /// two entries. Each entry is whatever that side holds when confirm is pressed.
  /// </summary>
  public async UniTask<List<SigilDefinition>> SelectMoons(
    List<SigilDefinition> sigilOptions,
    bool left = true,
    bool right = true)
  {
    this.sigilOptions = sigilOptions;
    this.selectingLeft = left;
    this.selectingRight = right;
    this.leftSelectButtonContainer.SetActive(left);
    this.rightSelectButtonContainer.SetActive(right);
    this.leftCancelButton.gameObject.SetActive(false);
    this.rightCancelButton.gameObject.SetActive(false);
    // Confirm starts off and is re-evaluated by UpdateConfirmButton after each pick or cancel.
    this.confirmButton.SetButtonDisabled(true);
    this.confirmButton.SetButtonActive(false);
    this.innerContainer.SetActive(true);
    this.inSelection = true;
    // Polls until ConfirmButtonPressed runs; picking and cancelling happen through button
    // callbacks during this wait.
    await STasync.WaitUntil(() => !this.inSelection);
    this.innerContainer.SetActive(false);
    List<SigilDefinition> sigilDefinitionList = new List<SigilDefinition>();
    if (left)
      sigilDefinitionList.Add(this.leftSigil);
    if (right)
      sigilDefinitionList.Add(this.rightSigil);
    return sigilDefinitionList;
  }

  public void UpdateConfirmButton()
  {
    // A side passes if it was not requested or already holds a sigil. For example, left requested
    // and chosen with right not requested gives true; both requested with only left chosen gives
    // false.
    bool canConfirm = (!this.selectingLeft || (this.leftSigil != null)) && (!this.selectingRight || (this.rightSigil != null));
    this.confirmButton.SetButtonActive(canConfirm);
    this.confirmButton.SetButtonDisabled(!canConfirm);
  }

  /// <summary>
  /// Fire-and-forget wrapper for button callbacks that cannot await.
  /// </summary>
  public void SelectSigil_Sync(bool left = true) => this.SelectSigil(left).Forget();

  public async UniTask SelectSigil(bool left = true)
  {
    // Drops the definition already chosen for the opposite side, so both halves cannot take the
    // same one.
    IEnumerable<SigilDefinition> availableOptions = this.sigilOptions.Where(sigil => left ? sigil != this.rightSigil : sigil != this.leftSigil);
    IEnumerable<SigilDefinition> unexpandableOptions = availableOptions.Where(sigil => !Shape.CanExpandForMoon(sigil._defaultShape.shape));
    // The unexpandable set is a subset of the available set, so this holds only when no option can
    // expand. For example, three options that are all unexpandable give 3 <= 3, and the fallback
    // is prepended for four entries; an empty list gives 0 <= 0 and leaves the fallback alone.
    // Both sequences are lazy and are re-evaluated on each Count.
    if (availableOptions.Count<SigilDefinition>() <= unexpandableOptions.Count<SigilDefinition>())
      availableOptions = new SigilDefinition[1]
      {
        this.fallbackMoonSigil.GetSigilDefinition()
      }.Concat<SigilDefinition>(availableOptions);
    // A cancelled or differently typed result skips the assignment, but the confirm button is
    // still re-evaluated below.
    if (await SelectionManager.Instance.SelectTarget(SigilFromSetSelection.PickFromList_ForMoon(availableOptions.ToList<SigilDefinition>(), unexpandableOptions), true) is SigilFromSetSelection selection && selection.sigilOptions.Count >= 1)
    {
      if (left)
      {
        this.leftSigil = selection.targetedSigils[0];
        this.leftSelectButtonContainer.SetActive(false);
        this.leftCancelButton.gameObject.SetActive(true);
      }
      else
      {
        this.rightSigil = selection.targetedSigils[0];
        this.rightSelectButtonContainer.SetActive(false);
        this.rightCancelButton.gameObject.SetActive(true);
      }
      // Spawning comes after the side's field and buttons are updated; SpawnBoardShape also hands
      // the source sigil to CombatManager for this side.
      this.SpawnBoardShape(selection.targetedSigils[0], left);
    }
    this.UpdateConfirmButton();
  }

  public void SpawnBoardShape(SigilDefinition sourceSigil, bool left = true)
  {
    Position moonTranslate;
    Rotation moonRotate;
    Position offset;
    bool rotate;
    // Expands the shape for a moon and reports, through out parameters, the pre-scale translation
    // and rotation, a post-scale offset and the flag kept as expanded.
    Shape shape = Shape.ExpandedForMoonShape(sourceSigil._defaultShape.shape, out moonTranslate, out moonRotate, out offset, out rotate);
    SigilDefinition sigilDefinition = this.boardBackgroundSigil.GetSigilDefinition();
    // The background definition takes the expanded shape before spawning, so the spawned sigil
    // covers the expanded area.
    sigilDefinition.SetShape(shape, false);
    Position translation = left ? new Position(this.leftMoonPose) : new Position(this.rightMoonPose);
    // The two sides differ only by translation; rotation is always Rotation.Twelve.
    RenreDor.Geometry.Pose location = new RenreDor.Geometry.Pose(translation, Rotation.Twelve);
    Sigil sigil = CombatManager.Instance.boardManager.SpawnUntrackedBoardSigil(sigilDefinition, location);
    if (left)
    {
      this.leftSpawnedSigil = sigil;
      // Stored in board coordinates by applying the same pose used for the spawn.
      this.leftSpawnedShape = shape.Transformed(location);
      // postScaleOffset is moved by the side's translation, so it is in board coordinates like the
      // stored shape.
      this.leftPositioning = new BossMoonSelector.BossMoonPositioningDetail()
      {
        preScaleOffset = moonTranslate,
        preScaleRotation = moonRotate,
        postScaleOffset = offset.Translated(translation),
        expanded = rotate
      };
    }
    else
    {
      this.rightSpawnedSigil = sigil;
      this.rightSpawnedShape = shape.Transformed(location);
      this.rightPositioning = new BossMoonSelector.BossMoonPositioningDetail()
      {
        preScaleOffset = moonTranslate,
        preScaleRotation = moonRotate,
        postScaleOffset = offset.Translated(translation),
        expanded = rotate
      };
    }
    // Reads the main board's container, adds the placed shape to it and writes it back, so the
    // board includes the new half.
    Shape container = CombatManager.mainBoard.GetContainer();
    container.AddShape(shape.Transformed(location));
    CombatManager.mainBoard.SetContainer(container);
    CombatManager.Instance.PlaceRuneSigil_FinalBoss(sourceSigil, this, left);
  }

  /// <summary>
  /// Returns one side to its unpicked state: the select button comes back, cancel is hidden, and
  /// the spawned sigil is destroyed along with its shape and positioning.
  /// </summary>
  public async void CancelSigil(bool left = true)
  {
    if (left)
    {
      this.leftSigil = null;
      this.leftSelectButtonContainer.SetActive(true);
      this.leftCancelButton.gameObject.SetActive(false);
      if (this.leftSpawnedSigil != null)
      {
        UnityEngine.Object.Destroy(this.leftSpawnedSigil.gameObject);
        this.leftSpawnedSigil = null;
        this.leftSpawnedShape = null;
        this.leftPositioning = null;
      }
    }
    else
    {
      this.rightSigil = null;
      this.rightSelectButtonContainer.SetActive(true);
      this.rightCancelButton.gameObject.SetActive(false);
      if (this.rightSpawnedSigil != null)
      {
        UnityEngine.Object.Destroy(this.rightSpawnedSigil.gameObject);
        this.rightSpawnedSigil = null;
        this.rightSpawnedShape = null;
        this.rightPositioning = null;
      }
    }
    // Runs whether or not a sigil had been spawned for this side.
    CombatManager.Instance.RemoveBoardHalf(left);
    this.UpdateConfirmButton();
  }

  public void ConfirmButtonPressed()
  {
    // Releases the wait in SelectMoons; the lines below hide every control so no further pick or
    // cancel can follow.
    this.inSelection = false;
    this.confirmButton.SetButtonActive(false);
    this.confirmButton.SetButtonDisabled(true);
    this.leftSelectButtonContainer.SetActive(false);
    this.rightSelectButtonContainer.SetActive(false);
    this.leftCancelButton.gameObject.SetActive(false);
    this.rightCancelButton.gameObject.SetActive(false);
  }

  /// <summary>
  /// Destroys both spawned background sigils and clears their shapes and positioning. The chosen
  /// definitions and the board container are left untouched.
  /// </summary>
  public void ClearBoardShapes()
  {
    if (this.leftSpawnedSigil != null)
    {
      UnityEngine.Object.Destroy(this.leftSpawnedSigil.gameObject);
      this.leftSpawnedSigil = null;
      this.leftSpawnedShape = null;
      this.leftPositioning = null;
    }
    if (!(this.rightSpawnedSigil != null))
      return;
    UnityEngine.Object.Destroy(this.rightSpawnedSigil.gameObject);
    this.rightSpawnedSigil = null;
    this.rightSpawnedShape = null;
    this.rightPositioning = null;
  }

  /// <summary>
  /// The iterator is lazy: the side's chosen sigil is read on the first enumeration and must be set
  /// by then. Tiles are shifted by the side's pose without any rotation.
  /// </summary>
  public IEnumerable<Shape> EachTileExpandedFromSide(bool left)
  {
    // Works on a Copy of the default shape rather than the definition's own instance.
    Shape moonShape = (left ? this.leftSigil._defaultShape.shape : this.rightSigil._defaultShape.shape).Copy();
    foreach (Shape tileShape in Shape.EachTileExpandedFromShape(moonShape))
    {
      yield return left ? tileShape.Translated(new Position(this.leftMoonPose)) : tileShape.Translated(new Position(this.rightMoonPose));
    }
  }

  /// <summary>
  /// Per-side placement data from SpawnBoardShape: the out values of ExpandedForMoonShape, with
  /// postScaleOffset already in board coordinates.
  /// </summary>
  public class BossMoonPositioningDetail
  {
    public Rotation preScaleRotation;
    public Position preScaleOffset;
    public Position postScaleOffset;
    public bool expanded;
  }
}
