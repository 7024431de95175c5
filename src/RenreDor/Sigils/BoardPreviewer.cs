/*
 * Keeps the set of previewed, pre-placed sigils in step across three collections: the list, the
 * pose map and the container map. Add spawns a container at the pose's board position and
 * rotation, puts the sigil inside it, and records the pose on the sigil's definition. Remove
 * destroys the container, optionally moves the sigil elsewhere, and restores the definition's
 * default preview. Lookups by definition scan the list and use the first matching sigil. Bulk
 * removals loop over a copy of the list because Remove changes it.
 */
using RenreDor.Geometry;
using System.Collections.Generic;
using Unity.Mathematics;
using UnityEngine;
using Pose = RenreDor.Geometry.Pose;

namespace RenreDor.Sigils
{
    public class BoardPreviewer : MonoBehaviour
    {
        public List<Sigil> sigils = new List<RenreDor.Sigils.Sigil>();
        public Dictionary<Sigil, Pose> sigilToPose = new Dictionary<Sigil, Pose>();
        public Dictionary<Sigil, GameObject> sigilToContainerObject = new Dictionary<Sigil, GameObject>();

        [SerializeField] private GameObject previewSigilContainerPrefab;


        public void Clear()
        {
            // Loops over a copy because Remove takes entries out of sigils.
            foreach (Sigil sigil in new List<Sigil>(sigils))
            {
                Remove(sigil);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a sigil that is not previewed; use Contains first.
        /// </summary>
        public Pose PoseOfSigil(RenreDor.Sigils.Sigil sigil)
        {
            return sigilToPose[sigil];
        }

        public Pose PoseOfSigil(RenreDor.Sigils.Definitions.SigilDefinition sigilDefinition)
        {
            foreach (var sigil in sigils)
            {
                if (sigil.sigil == sigilDefinition)
                {
                    return sigilToPose[sigil];
                }
            }

            // A definition with no previewed sigil reports OffBoardPose instead of throwing.
            return Pose.OffBoardPose;
        }

        public GameObject ContainerOfSigil(Sigil sigil)
        {
            return sigilToContainerObject[sigil];
        }

        public void RedrawAllPreplacedSigils()
        {
            // The priority-card check runs once and is passed to every sigil, with
            // selfDetermineInfenal set to false so the sigils use the passed value.
            bool priorityCardInHand = RenreDor.Combat.CombatManager.Instance.PriorityCardIsInHand();

            foreach(Sigil sigil in sigils)
            {
                    sigil.UpdateVisuals(hasInfernalInHand: priorityCardInHand, selfDetermineInfenal: false);
            }
        }

        /// <summary>
        /// Removes an existing sigil from the previewer, removing it's visible preview, and optionally
        /// moves it to the destination transform
        /// </summary>
        /// <param name="sigil"></param>
        /// <param name="newParent"></param>
        public void Remove(RenreDor.Sigils.Sigil sigil, Transform newParent = null)
        {
            // Unknown sigils are ignored, so calling Remove twice is harmless.
            if (!sigils.Contains(sigil))
            {
                return;
            }

            sigils.Remove(sigil);
            sigilToPose.Remove(sigil);
            // The sigil must be moved out before the container is destroyed; without newParent it
            // stays a descendant of the container and is destroyed with it.
            if (newParent != null)
            {
                sigil.transform.parent = newParent;
                sigil.transform.localPosition = new Vector3(0, 0, 0);
                sigil.transform.localRotation = new Quaternion();
            }


            Destroy(sigilToContainerObject[sigil]);
            sigilToContainerObject.Remove(sigil);


            // restore the original state
            sigil.sigil.previewOverridePose = null;
            sigil.sigil.previewSpreadShape = null;
            sigil.sigil.SetDefaultPreview();

        }

        /// <summary>
        /// Removes an existing sigil from the previewer, removing it's visible preview, and optionally
        /// moves it to the destination transform
        /// </summary>
        /// <param name="sigilDefinition"></param>
        /// <param name="newParent"></param>
        public void Remove(RenreDor.Sigils.Definitions.SigilDefinition sigilDefinition, Transform newParent = null)
        {
            // Only the first sigil with this definition is removed.
            foreach (var sigil in new List<Sigil>(sigils))
            {
                if (sigil.sigil == sigilDefinition)
                {
                    Remove(sigil, newParent);
                    return;
                }
            }
        }

        /// <summary>
        /// Adds a sigil to the previewed board at a certain pose
        /// </summary>
        /// <param name="sigil"></param>
        /// <param name="pose"></param>
        public void Add(RenreDor.Sigils.Sigil sigil, Pose pose)
        {
            // A sigil already present is removed first, so Add also moves a sigil to a new pose
            // with a fresh container.
            if (sigils.Contains(sigil))
            {
                Remove(sigil);
            }

            sigils.Add(sigil);
            sigilToPose[sigil] = pose;

            var sigilContainer = Instantiate(previewSigilContainerPrefab, this.transform);
            sigilContainer.transform.GetChild(0).Translate(Vector3.back * UnityEngine.Random.Range(.1f, 0));

            {
                // The board position is scaled by Sigil.SCALE into local XY; z stays 0, on the
                // previewer's plane.
                float2 position = pose.Position.ToXY(scale: RenreDor.Sigils.Sigil.SCALE);
                sigilContainer.transform.localPosition = new Vector3(position.x, position.y);
                sigilContainer.transform.localRotation = pose.Rotation.ToQuaternion();
            }

            sigilToContainerObject[sigil] = sigilContainer;
            // The sigil sits two levels down in the container. Its local transform is reset so it
            // takes exactly the container's pose and scale.
            sigil.transform.parent = sigilContainer.transform.GetChild(0).GetChild(0);
            sigil.transform.localPosition = new Vector3(0, 0, 0);
            sigil.transform.localRotation = Quaternion.identity;
            sigil.transform.localScale = new Vector3(1, 1, 1);

            // Records the preview pose on the definition; Remove clears it again.
            sigil.sigil.previewOverridePose = pose;
            sigil.sigil.previewSpreadShape = null;
        }

        public bool Contains(Sigil sigil)
        {
            return sigils.Contains(sigil);
        }

        public bool Contains(Sigils.Definitions.SigilDefinition sigilDefinition)
        {
            foreach (var sigil in sigils)
            {
                if (sigil.sigil == sigilDefinition)
                {
                    return true;
                }
            }

            return false;
        }


        public bool IsEmpty() { return this.sigils.Count == 0; }




        /// <summary>
        /// Removes each sigil whose definition can no longer be placed at its previewed pose on the
        /// given board.
        /// </summary>
        public void ClearAllInvalidSigils(ShapeCollection<Definitions.SigilDefinition> board, bool ignorePriorityCard = false)
        {
            foreach(Sigil sigil in new List<RenreDor.Sigils.Sigil>(sigils))
            {
                if (!sigil.sigil.CanBePlacedAt(board, sigilToPose[sigil], false, ignorePriorityCard))
                {
                    Remove(sigil);
                }
            }
        }

        /// <summary>
        /// Previewing is available only when the popup manager exists and the Blueprints popup
        /// event has occurred.
        /// </summary>
        public static bool PreviewingUnlocked()
        {
            return FullScreenPopupManager.Instance != null && FullScreenPopupManager.EventHasOccurred(FullScreenPopupManager.PopupEventKey.Blueprints);
        }
    }
}
