/*
 * Keeps the UI canvases under this object fitted to the main camera's aspect ratio, both in play
 * mode and in the editor. Each Update calls UpdateCanvasScalers. That method does nothing unless
 * the camera's aspect has changed since its last pass or the static forceUpdate flag is set. A
 * pass sets the CanvasScaler match mode and switches canvases to camera screen space so Unity lays
 * them out against mainCamera. It then forces that layout and switches the child canvases and the
 * board canvas back to world space. The board and card canvases come from CombatManager rather
 * than from this hierarchy, so they are handled separately.
 */
using RenreDor.Combat;

using MoreMountains.Feedbacks;

using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Environments
{
    [ExecuteInEditMode]
    public class BackgroundVisuals : MonoBehaviour
    {
        public Camera mainCamera;
        /// <summary>
        /// Holds the aspect the last pass ran for. A real aspect is never -1, so the first Update
        /// after Awake always runs a full pass.
        /// </summary>
        private float _lastAspect = -1.0f;
        /// <summary>
        /// The pass skips the Canvas and CanvasScaler on these GameObjects. The board and card
        /// canvases are never checked against this list.
        /// </summary>
        public List<GameObject> IgnoreCanvas = new List<GameObject>();

        private void Awake()
        {
            _lastAspect = -1.0f;
        }

        public void Initialize()
        {

        }

        public void Update()
        {
            UpdateCanvasScalers();
        }

        /// <summary>
        /// The flag is static, so one Test call forces a pass in every instance. Each LateUpdate
        /// clears it, so it lasts only until the end of that frame.
        /// </summary>
        public static bool forceUpdate = false;

        public void LateUpdate()
        {
            forceUpdate = false;
        }

        public void Test()
        {
            forceUpdate = true;
        }

        public void UpdateCanvasScalers()
        {
            if (mainCamera == null)
            {
                return;
            }
            if (mainCamera.aspect == _lastAspect && !forceUpdate)
            {
                return;
            }

            _lastAspect = mainCamera.aspect;

            // matchWidthOrHeight 0 matches width and 1 matches height. For example, a 21:9 camera
            // (aspect 2.33) gets 1 and a 16:10 camera (aspect 1.6) gets 0.
            var crapectRatio = 0.0f;
            if (mainCamera.aspect > (16.0f / 9.0f)) //If aspect is wider than 16x9 (eg 16x5), then we should care and do special scaling for CanvasScalers. Otherwise 0 (scale to width) is fine.
                crapectRatio = 1.0f;

            foreach (var canvasScaler in GetComponentsInChildren<CanvasScaler>())
            {
                if (IgnoreCanvas.Contains(canvasScaler.gameObject)) { continue; }
                canvasScaler.matchWidthOrHeight = crapectRatio;
            }


            // Throws if neither the camera nor any of its parents has an MMWiggle. The wiggle is
            // reset before any canvas is placed against the camera.
            mainCamera.GetComponentInParent<MMWiggle>().RestoreInitialValues();

            var canvases = GetComponentsInChildren<Canvas>();
            foreach (var canvas in canvases)
            {
                if (IgnoreCanvas.Contains(canvas.gameObject)) { continue; }
                canvas.worldCamera = mainCamera;
                canvas.renderMode = RenderMode.ScreenSpaceCamera;
            }

            Canvas boardCanvas = CombatManager.Instance?.boardManager?.canvas;
            CanvasScaler boardCanvasScaler = CombatManager.Instance?.boardManager?.canvasScaler;
            Canvas cardCanvas = CombatManager.Instance?.cardParentCanvas;
            CanvasScaler cardCanvasScaler = CombatManager.Instance?.cardParentCanvasScaler;

            // In the editor the CombatManager singleton may be missing, so both objects are found
            // by name, and both must exist in the open scene.
            if (!Application.isPlaying)
            {
                GameObject boardManagerGameObject = GameObject.Find("BoardVisualizationManager");
                boardCanvas = boardManagerGameObject.GetComponent<Canvas>();
                boardCanvasScaler = boardManagerGameObject.GetComponent<CanvasScaler>();

                GameObject combatManagerObject = GameObject.Find("CombatManager");
                cardCanvas = combatManagerObject.GetComponent<CombatManager>().cardParentCanvas;
                cardCanvasScaler = combatManagerObject.GetComponent<CombatManager>().cardParentCanvasScaler;
            }

            StepOneNonChildCanvas(crapectRatio, boardCanvas, boardCanvasScaler);
            StepOneNonChildCanvas(crapectRatio, cardCanvas, cardCanvasScaler);

            // Layout has to run while the canvases are in camera space. Switching them to world
            // space afterwards leaves their computed size and placement as they are.
            Canvas.ForceUpdateCanvases();

            foreach (var canvas in canvases)
            {
                if (IgnoreCanvas.Contains(canvas.gameObject)) { continue; }
                canvas.renderMode = RenderMode.WorldSpace;
            }

            StepTwoNonChildCanvas(boardCanvas);
        }

        public void ForceToWorldSpace()
        {
            var canvases = GetComponentsInChildren<Canvas>();
            foreach(var canvas  in canvases)
            {
                if(canvas != null)
                {
                    canvas.renderMode = RenderMode.WorldSpace;
                }
            }
        }

        private static void StepTwoNonChildCanvas(Canvas canvas)
        {
            if (canvas != null)
            {
                canvas.renderMode = RenderMode.WorldSpace;
            }
        }

        private void StepOneNonChildCanvas(float widthOrHeight, Canvas canvas, CanvasScaler canvasScaler)
        {
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = widthOrHeight;
            }
            if (canvas != null)
            {
                canvas.worldCamera = mainCamera;
                canvas.renderMode = RenderMode.ScreenSpaceCamera;
            }
        }
    }

}
