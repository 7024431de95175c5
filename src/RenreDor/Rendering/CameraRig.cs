/*
 * Provides a global camera rig that holds the scene's cameras and switches camera framing by
 * firing triggers on an offset Animator. Awake registers the rig as the static Instance and
 * listens for bool setting writes, which keeps reduceMotion in sync. Start waits one frame and
 * then forces the render-texture managers to render. The enemy zoom methods fall back to the
 * "Normal" trigger while reduceMotion is on.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Enemies;
using RenreDor.Settings;
using UnityEngine;

namespace RenreDor.Rendering {
    /// <summary>
    /// Because of ExecuteInEditMode, Awake and Start also run in the editor, so Instance and the
    /// settings listener are set up there too.
    /// </summary>
    [ExecuteInEditMode]
    public class CameraRig : MonoBehaviour {
        /// <summary>
        /// Set in Awake, so the rig that wakes last is the one stored here.
        /// </summary>
        public static CameraRig Instance;   
        public Camera enviromentCamera;
        public Camera mainCamera;
        //These are the 3d models and animations applied to the rig in the environment
        public Animator cameraRigAnimator;


        //These test how far the camera is away from the sidediscTool
        public Animator cameraOffsetAnimator;

        public bool reduceMotion;

        void Awake () {
            Instance = this;

            // The listener is called with the key of every bool setting that is written, and
            // OnSettingUpdated ignores every key except "reduceMotion".
            SettingsBinder<bool>.dataWrittenGlobal.AddListener(key => OnSettingUpdated(key));
        }

        void OnSettingUpdated(string editedSetting) {
            if (editedSetting == "reduceMotion") {
                // Reads the stored value back by its key and does not rely on any value passed
                // with the event.
                reduceMotion = SettingsBinder<bool>.LoadFromKey(editedSetting);
            }
        }

        void Start () {
            SetTurnState(true);

            SceneLoadInitialRendering().Forget();
        }

        private async UniTask SceneLoadInitialRendering()
        {
            // Waiting one frame lets the other objects in the scene finish their own startup
            // before the forced render.
            await UniTask.NextFrame();
            // Both managers may be missing from the scene, so each one is null-checked and skipped
            // when absent.
            RenderTextureManager.Instance?.ForceRenderAll();
            if (ScreenSizeRenderTexture.Instance != null)
            {
                ScreenSizeRenderTexture.Instance.OnScreenTextureUpdated.Invoke();
            }
        }

        public void SetTurnState(bool playerTurn) {
        }

        /// <summary>
        /// Only fires the trigger; the states and transitions in the offset Animator decide the
        /// framing that results.
        /// </summary>
        public void TriggerFinalBossZoom()
        {
            cameraOffsetAnimator.SetTrigger("FinalBossZoom");
        }

            public void SetNormalZoom()
            {
                cameraOffsetAnimator.SetTrigger("Normal");

            }
            public void SetAct3BossZoom()
            {
                cameraOffsetAnimator.SetTrigger("Act3Boss");

            }

            /// <summary>
            /// While reduceMotion is on, the plain "Normal" framing is used in place of the enemy
            /// zoom.
            /// </summary>
            public void SetEnemyLeftZoom() {
            if (reduceMotion) 
                cameraOffsetAnimator.SetTrigger("Normal");
            else
                cameraOffsetAnimator.SetTrigger("Enemy");
            }
            public void SetEnemyRightZoom() {
            if (reduceMotion) 
                cameraOffsetAnimator.SetTrigger("Normal");
            else
                cameraOffsetAnimator.SetTrigger("Enemy");
                
            }

    }
}
