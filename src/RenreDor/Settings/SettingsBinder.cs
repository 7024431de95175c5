/*
 * Binds one setting, stored through ES3 under settingsKey in either the local-only or the shared
 * settings file, to a component that subclasses read and apply. LoadSetting loads the stored
 * value, writing defaultState first if the key is absent, then wires dataEdited to save and calls
 * Initialize. SaveCurrentState reads the component back through GetCurrentState before writing,
 * and every write announces its key on dataWrittenGlobal.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RenreDor.Settings
{
    public abstract class SettingsBinder<T> : SettingsBinderBase  {

        /// <summary>
        /// A static field of a generic class exists once per T, so listeners on one closed type
        /// only hear keys written for that same T.
        /// </summary>
        public static UnityEvent<string> dataWrittenGlobal = new UnityEvent<string>();

        [UnityEngine.SerializeField] private bool useLocalSettings;

        [Space]
        public string settingsKey;

        [Space]
        public T data;

        public T defaultState;

        [HideInInspector] public UnityAction dataEdited;


        private static void Init() {
            dataWrittenGlobal.RemoveAllListeners();
        }


        public override void LoadSetting() {
            LoadCurrentState();

            dataEdited = () => {
                SaveCurrentState();
            };

            Initialize();

            dataWrittenGlobal.Invoke(settingsKey);
        }

        public void SaveCurrentState() {
            data = GetCurrentState();

            if (useLocalSettings) {
                ES3.Save(settingsKey,data, SaveUtility.LOCALONLY_settingsFilename.GetPath());

            } else {
                ES3.Save(settingsKey, data, SaveUtility.settingsFilename.GetPath());
            }

            dataWrittenGlobal.Invoke(settingsKey);
        }

        /// <summary>
        /// Writes a value without a binder instance, so no binder's data field changes, though
        /// listeners still receive the key.
        /// </summary>
        public static void ForceSaveSetting(T state, string settingsKey, bool useLocalSettings) {
            if (useLocalSettings) {
                ES3.Save(settingsKey, state, SaveUtility.LOCALONLY_settingsFilename.GetPath());

            } else {
                ES3.Save(settingsKey, state, SaveUtility.settingsFilename.GetPath());
            }

            dataWrittenGlobal.Invoke(settingsKey);
        }

        public void LoadCurrentState() {

            string fileName;

            if (useLocalSettings) {
                fileName = SaveUtility.LOCALONLY_settingsFilename.GetPath();

            } else {
                fileName = SaveUtility.settingsFilename.GetPath();
            }

            if (!ES3.KeyExists(settingsKey, fileName)) {
                ES3.Save(settingsKey, defaultState, fileName);
                dataWrittenGlobal.Invoke(settingsKey);
            }

            // When the stored object is not a T, data keeps its previous value and an error is
            // logged.
            object obj = ES3.Load(settingsKey, fileName);

            if (obj is T value) {
                data = value;
            } else {
                Debug.LogError("Error when loading saved settings object into " + settingsKey);
            }
        }

        public static T LoadFromKey(string key) {
            object obj;

            // The local-only file takes precedence when both files hold the key; a missing key or
            // a value of another type yields default(T) with a warning.
            if (ES3.KeyExists(key, SaveUtility.LOCALONLY_settingsFilename.GetPath())) {
                obj = ES3.Load(key, SaveUtility.LOCALONLY_settingsFilename.GetPath());

            } else if (ES3.KeyExists(key, SaveUtility.settingsFilename.GetPath())) {
                obj = ES3.Load(key, SaveUtility.settingsFilename.GetPath());

            } else {
                obj = null;
            }

            if (obj is T value) {
                return value;
            } else {
                Debug.LogWarning("Not value when loading loading settings object from " + key);
                return default;
            }
        }


        public abstract T GetCurrentState();

        public abstract void Initialize();


        private void OnDestroy() {
            DeregisterListners();
        }

        public abstract void DeregisterListners();

        public abstract void BindComponent();

        /// <summary>
        /// Unity calls OnValidate in the editor when serialized values change, which lets
        /// subclasses rebind their component there.
        /// </summary>
        public void OnValidate() {
            BindComponent();
        }

    }
}
