/*
 * Drives the Wwise sound engine from the game. It keeps one live instance and applies saved volume
 * settings as real-time parameters (RTPCs). It posts named events for audio triggers, with
 * controller rumble for some of them, and sets the world switch and the music state. At startup it
 * selects the menu world and enters the area. When the window loses or gains focus it fades the
 * master volume out or back in, but only if "muteInBackground" is set. The static entry points do
 * nothing until Awake has stored an instance.
 */
using RenreDor.Environments;
using RenreDor.SceneManagement;
using RenreDor.Settings;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RenreDor.Audio {
    public class AudioManager : MonoBehaviour {
        /// <summary>
        /// Set in Awake; the static methods check it so that calls made before any manager exists
        /// are ignored.
        /// </summary>
        public static AudioManager Instance;

        /// <summary>
        /// Unscaled time of the last Sigil_Expires trigger; used to decide whether a new expire
        /// continues the current sequence.
        /// </summary>
        private static float lastExpireTime = 0f;

        /// <summary>
        /// Position of the current expire in a burst; it is sent to Wwise so that each sound in a
        /// fast chain can differ.
        /// </summary>
        public static float sigilExpireSequenceCount;

        public enum MusicState {
            Boss,
            Combat,
            Menu,
            NonCombat,
            Reward,
            Astral_Talking,
            Death,
            Victory,
        }

        public void Awake() {
            // A newer manager replaces the older one, and the older one's whole GameObject is
            // destroyed immediately.
            if (Instance != null) DestroyImmediate(Instance.gameObject);
            Instance = this;
            // The field is static, so it would otherwise keep the previous instance's time and
            // could wrongly continue an old sequence.
            lastExpireTime = 0f;

            // The float and bool setting channels both report writes here; only the keys named in
            // OnSettingUpdated have any effect.
            SettingsBinder<float>.dataWrittenGlobal.AddListener((key) => OnSettingUpdated(key));
            SettingsBinder<bool>.dataWrittenGlobal.AddListener((key) => OnSettingUpdated(key));
        }

        private void Start() {
            SetWorld(BackgroundType.Menu);
            Trigger(AudioTrigger.TriggerType.Area_Enter);
        }

        private void OnSettingUpdated(string editedSetting) {
            // Settings hold a 0–1 fraction. Master is scaled by 100 and the other buses by 200, so
            // a stored 0.5 gives 50 for master and 100 for SFX. Toggling muteInBackground only
            // re-sends the master value.
            if (editedSetting == "masterVolume") AkSoundEngine.SetRTPCValue("MasterVolume", Mathf.RoundToInt(SettingsBinder<float>.LoadFromKey(editedSetting) * 100f));
            else if (editedSetting == "sfxVolume") AkSoundEngine.SetRTPCValue("SFXVolume", Mathf.RoundToInt(SettingsBinder<float>.LoadFromKey(editedSetting) * 200f));
            else if (editedSetting == "musicVolume") AkSoundEngine.SetRTPCValue("MusicVolume", Mathf.RoundToInt(SettingsBinder<float>.LoadFromKey(editedSetting) * 200f));
            else if (editedSetting == "ambienceVolume")
                AkSoundEngine.SetRTPCValue("AmbienceVolume", Mathf.RoundToInt(SettingsBinder<float>.LoadFromKey(editedSetting) * 200f));
            else if (editedSetting == "muteInBackground")
                AkSoundEngine.SetRTPCValue("MasterVolume", Mathf.RoundToInt(SettingsBinder<float>.LoadFromKey(key: "masterVolume") * 100f));
        }

        /// <summary>
        /// Public entry for every sound. It updates the sigil-expire sequence, optionally fires
        /// rumble, and then posts the event. It does nothing when no instance exists.
        /// </summary>
        public static void Trigger(AudioTrigger.TriggerType type, bool suppressVibration = false) {
            if (Instance == null) return;

            // Track sigil expires sequence
            if (type == AudioTrigger.TriggerType.Sigil_Expires) {
                sigilExpireSequenceCount++;

                // A gap of more than 3 seconds starts a new sequence. For example, expires at
                // times 10, 11 and 15 give counts 1, 2 and 1, because 10−0>3 and 15−11>3. A reset
                // event is posted before the count drops back to 1.
                if (Time.unscaledTime - lastExpireTime > 3f) {
                    Instance.Trigger(new AudioTrigger(AudioTrigger.TriggerType.Sigil_Expires_ResetSequence));
                    sigilExpireSequenceCount = 1;
                }

                AkSoundEngine.SetRTPCValue("SigilExpire_RTPC_Sequence", sigilExpireSequenceCount);
            }

            // Cache the moment sigil_expires was last triggered
            if (type == AudioTrigger.TriggerType.Sigil_Expires) lastExpireTime = Time.unscaledTime;

            if (!suppressVibration) Instance.TriggerRumble(new AudioTrigger(type));

            Instance.Trigger(new AudioTrigger(type));
        }

        private void OnApplicationFocus(bool focus) {
            // Focus events can arrive before the settings are ready during boot, so they are
            // ignored until bootstrapping finishes.
            if (!SceneLoader.bootstrappingComplete) return;

            // unmute sound
            if (focus && SettingsBinder<bool>.LoadFromKey("muteInBackground")) {
                // Any running fade is stopped first, so that two fades never write MasterVolume in
                // opposite directions.
                if (audioFadeCorutine != null) StopCoroutine(audioFadeCorutine);
                // Fades back in over roughly 1/5 second (rate 5), and out over roughly 1/3 second
                // (rate 3), because MasterAudioFade treats the rate as fractions of the range per
                // second.
                audioFadeCorutine = StartCoroutine(MasterAudioFade(0, SettingsBinder<float>.LoadFromKey("masterVolume") * 100f, 5f));
            }
            // mute sound
            else if (!focus && SettingsBinder<bool>.LoadFromKey("muteInBackground")) {
                if (audioFadeCorutine != null) StopCoroutine(audioFadeCorutine);
                audioFadeCorutine = StartCoroutine(MasterAudioFade(SettingsBinder<float>.LoadFromKey("masterVolume") * 100f, 0, 3f));
            }
        }

        /// <summary>
        /// The fade coroutine that is running now, if any, so that the next focus change can cancel
        /// it.
        /// </summary>
        Coroutine audioFadeCorutine;

        System.Collections.IEnumerator MasterAudioFade(float startVolume, float endVolume, float fadeRate = 0.02f) {
            // The speed is the full distance times fadeRate per second. For example, 80→0 with
            // fadeRate 3 moves 240 units/s and ends in about 0.33 s. If start equals end, the loop
            // is skipped.
            var deltaRate = Mathf.Abs(startVolume - endVolume) * fadeRate;
            // MoveTowards lands exactly on endVolume, so this exact comparison does end the loop.
            while (Mathf.Abs(startVolume - endVolume) != 0) {
                startVolume = Mathf.MoveTowards(startVolume, endVolume, Time.unscaledDeltaTime * deltaRate);
                AkSoundEngine.SetRTPCValue("MasterVolume", Mathf.RoundToInt(startVolume));
                yield return null;
            }

            AkSoundEngine.SetRTPCValue("MasterVolume", Mathf.RoundToInt(endVolume));
        }

        private void OnApplicationQuit() {
            Debug.Log("Starting Wwise Shutdown");
            // Shuts down the Wwise engine when the application exits.
            AkSoundEngine.Term();
        }

        private void Trigger(AudioTrigger audioTrigger) {
            // The key is the enum member's name, so it must match a Wwise event name exactly.
            string key = audioTrigger.GetWwiseKey();

            if (string.IsNullOrEmpty(key)) {
                Debug.LogError("Event Key Is null or empty!");
                return;
            }

            // Events are posted on the manager's own GameObject, so every sound shares this one
            // emitter.
            AkSoundEngine.PostEvent(key, gameObject);
        }

        private void TriggerRumble(AudioTrigger audioTrigger) {
            // Trigger types not listed below keep 0 and produce no rumble.
            float rumbleVal = 0;

            switch (audioTrigger.type) {
                case AudioTrigger.TriggerType.Card_Drawn:
                    rumbleVal = 0.075f;
                    break;
                case AudioTrigger.TriggerType.Card_Discard:
                    rumbleVal = 0.075f;
                    break;
                case AudioTrigger.TriggerType.Card_Created:
                    rumbleVal = 0.125f;
                    break;
                case AudioTrigger.TriggerType.Card_Exhausted:
                    rumbleVal = 0.16f;
                    break;
                case AudioTrigger.TriggerType.Enemy_Death:
                    rumbleVal = 0.2f;
                    break;
                case AudioTrigger.TriggerType.Enemy_Appear:
                    rumbleVal = 0.22f;
                    break;
                case AudioTrigger.TriggerType.Enemy_NonAttackActivated:
                    rumbleVal = 0.15f;
                    break;
                case AudioTrigger.TriggerType.Enemy_ReceiveStatus_Neg:
                    rumbleVal = 0.15f;
                    break;
                case AudioTrigger.TriggerType.Enemy_ReceiveStatus_Pos:
                    rumbleVal = 0.15f;
                    break;
                case AudioTrigger.TriggerType.Enemy_PlaceSigil:
                    rumbleVal = 0.17f;
                    break;
                case AudioTrigger.TriggerType.Enemy_Impervious:
                    rumbleVal = 0.1f;

                    break;
                case AudioTrigger.TriggerType.Player_TakeDamage:
                    rumbleVal = 0.225f;

                    break;
                case AudioTrigger.TriggerType.Card_Select:
                    rumbleVal = 0.1f;
                    break;
                case AudioTrigger.TriggerType.Card_Upgrade:
                    rumbleVal = 0.2f;

                    break;
                case AudioTrigger.TriggerType.Interaction_Select_Big:
                    rumbleVal = 0.2f;

                    break;
                case AudioTrigger.TriggerType.Interaction_Select_Small:
                    rumbleVal = 0.1f;
                    break;
                case AudioTrigger.TriggerType.Map_Open:
                    rumbleVal = 0.15f;
                    break;
                case AudioTrigger.TriggerType.Sigil_Expires:
                    rumbleVal = 0.125f;
                    break;
                case AudioTrigger.TriggerType.Sigil_Remove:
                    rumbleVal = 0.2f;

                    break;
                case AudioTrigger.TriggerType.Map_Close:
                    rumbleVal = 0.1f;
                    break;
                case AudioTrigger.TriggerType.Map_HighlightNode:
                    rumbleVal = 0.08f;
                    break;
            }

            if (rumbleVal == 0f) return;

            // Only nonzero strengths reach the controller, which avoids sending a zero rumble for
            // every ordinary sound.
            ControllerGlyphMap.Instance.SetRumbleVal(rumbleVal);
        }

        public static void SetWorld(BackgroundType background) {
            if (Instance == null) return;
            Instance.SetWorld_Internal(background);
        }

        public static void SetMusicState(MusicState musicState) {
            if (Instance == null) return;
            Debug.Log($"Wwise State: MusicState:{musicState}");
            // The enum member name is used as the Wwise state value, so renaming a member changes
            // which state is set.
            AkSoundEngine.SetState("MusicStates", musicState.ToString());
        }

        private void SetWorld_Internal(BackgroundType background) {
            // Any background not matched below sends an empty switch value to Wwise.
            string switchValue = "";
            switch (background) {
                case BackgroundType.RuinedWorld:
                    switchValue = "RuinedWorld";
                    break;
                case BackgroundType.CrystalWorld:
                    switchValue = "CrystalWorld";
                    break;
                case BackgroundType.LavaWorld:
                    switchValue = "LavaWorld";
                    break;
                case BackgroundType.AstralPlane:
                    switchValue = "AstralWorld";
                    break;
                case BackgroundType.FinalBossZone:
                    // The final boss zone reuses the astral switch value and has no value of its
                    // own.
                    switchValue = "AstralWorld";
                    break;
                case BackgroundType.AstralPrison:
                    switchValue = "AstralPrison";
                    break;
                case BackgroundType.Menu:
                    switchValue = "Menu";
                    break;
            }

            Debug.Log($"Wwise Switch: WorldSwitch:{switchValue}");
            AkSoundEngine.SetSwitch("WorldSwitch", switchValue, gameObject);
        }
    }
}
