/*
 * Acts as a static singleton, set in Awake, that maps input binding paths to Xbox and PlayStation
 * glyph codes and drives gamepad feedback. Callers raise a shared rumble level with SetRumbleVal.
 * Each Update sends that level to the current gamepad's motors, decays it toward zero and tints a
 * DualShock light bar by game state. The tint shifts toward yellow while rumble is strong. Haptics
 * start off and turn on only when a "hapticsEnabled" setting write is broadcast.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using RenreDor.GameState;
using I2.Loc;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Unity.Mathematics;

public class ControllerGlyphMap : SerializedMonoBehaviour
{
    public static ControllerGlyphMap Instance;
    private float rumbleVal;
    /// <summary>
    /// Assigned only in OnSettingUpdated, so it stays false until the haptics setting is written.
    /// </summary>
    private bool allowHaptics;

    /// <summary>
    /// Keyed by an input binding path, such as the path of an action's first binding.
    /// </summary>
    [OdinSerialize] public Dictionary<string, MultiControllerGlyph> controllerGlyphTable_DO_NOT_EDIT = new();

    /// <summary>
    /// Rumble lost per second; DualShock pads lose it 1.5 times as fast.
    /// </summary>
    public float rumbleDecay = 0.3f;

    /// <summary>
    /// Multiplies every amount passed to SetRumbleVal before it is applied.
    /// </summary>
    public float rumbleFactor = 1f;

    public void Awake()
    {
        Instance = this;
        rumbleVal = 0;
        
        // Fires for every bool setting write; OnSettingUpdated ignores every key except
        // hapticsEnabled.
        RenreDor.Settings.SettingsBinder<bool>.dataWrittenGlobal.AddListener(key =>
        {
            OnSettingUpdated(key);
        });
    }

    private void OnSettingUpdated(string editedSetting)
    {
        if (editedSetting == "hapticsEnabled")
        {
            allowHaptics = RenreDor.Settings.SettingsBinder<bool>.LoadFromKey(editedSetting);
        }
    }

    public void Update()
    {
        var s = Gamepad.current;
        if (s == null) return;
        bool dualshock = s is UnityEngine.InputSystem.DualShock.DualShockGamepad;
        
        // With haptics off, motors are held at zero each frame, although rumbleVal still tints the
        // light bar.
        if (!allowHaptics)
        {
            s.SetMotorSpeeds(0, 0);
        }
        else
        {
            // Small values snap to zero so the motors stop instead of humming faintly.
            if (rumbleVal < 0.05f)
            {
                rumbleVal = 0;
            }

            
            if (!dualshock)
            {
                s.SetMotorSpeeds(rumbleVal, rumbleVal);
            }
            else
            {
                // DualShock motors get 2.5 times less, so 1.0 becomes 0.4.
                s.SetMotorSpeeds(rumbleVal / 2.5f, rumbleVal / 2.5f);
            }

            if (!dualshock)
            {
                // With rumbleDecay 0.3, a level of 1.0 falls to the 0.05 cutoff in about 0.95 /
                // 0.3 ≈ 3.2 seconds, or about 2.1 seconds on a DualShock.
                rumbleVal = Mathf.MoveTowards(rumbleVal, 0, Time.deltaTime * rumbleDecay);
            }
            else
            {
                rumbleVal = Mathf.MoveTowards(rumbleVal, 0, Time.deltaTime * rumbleDecay * 1.5f);
            }
        }

        // Cyan by default, red during combat, and green while the reward browser is open.
        Color toSet = Color.cyan;
        if (RenreDor.Combat.CombatManager.Instance != null && RenreDor.Combat.CombatManager.Instance.inCombat)
        {
            toSet = Color.red;
        }
        else if (RenreDor.Combat.Selection.SelectionManager.Instance != null && RenreDor.Combat.Selection.SelectionManager.Instance.GetRewardBrowser() != null && RenreDor.Combat.Selection.SelectionManager.Instance.GetRewardBrowser().BrowserOpen)
        {
            toSet = Color.green;
        }
        // Color.Lerp clamps its factor, so any rumble of 0.5 or more gives full yellow.
        toSet = Color.Lerp(toSet, Color.yellow, 2f * rumbleVal);
        
        ControllerHelpers.SetColor(toSet);
    }

    private void OnApplicationQuit()
    {
        OverrideRumbleVal(0);
    }

    /// <summary>
    /// Keeps the stronger of the current and new rumble, capped at 1; with a factor of 1 and a
    /// level of 0.3, a call with 0.2 leaves 0.3 and a call with 1.4 gives 1.
    /// </summary>
    public void SetRumbleVal(float amount)
    {
        amount *= rumbleFactor;
        rumbleVal = math.max(rumbleVal, amount);
        rumbleVal = math.min(rumbleVal, 1);
    }

    /// <summary>
    /// Calls Update at once so the new level reaches the motors without waiting a frame.
    /// </summary>
    public void OverrideRumbleVal(float amount)
    {
        rumbleVal = amount;
        Update();
    }
    
    /// <summary>
    /// Only the action's first binding is looked up; a missing map, action or binding, or a missing
    /// table entry, all return an empty string.
    /// </summary>
    public static string GlyphByControl(InputActionReference inputActionReference)
    {
        if (Instance == null || inputActionReference == null || inputActionReference.action == null)
        {
            return "";
        }
        
        var bindings = inputActionReference.action.bindings;
        
        if (bindings.Count == 0)
        {
            return "";
        }
        
        // Passing false means a missing gamepad still yields the Xbox code.
        if (Instance.controllerGlyphTable_DO_NOT_EDIT.TryGetValue(bindings[0].path, out MultiControllerGlyph glyph))
        {
            return glyph.GetGlyphCode(false);
        }

        return "";
    }

    /// <summary>
    /// Returns false and an empty output when the table has no entry for the binding's path.
    /// </summary>
    public static bool GlyphByBinding(InputBinding binding, out string output, bool wrap = true, bool nullcheckGamepadUse = true)
    {
        if (Instance.controllerGlyphTable_DO_NOT_EDIT.TryGetValue(binding.path, out MultiControllerGlyph glyph))
        {
            output = glyph.GetGlyphCode(nullcheckGamepadUse);
            if (wrap)
            {
                output = "<sprite name=" + output + ">";
            }
            return true;
        }

        output = "";
        return false;
    }

    [System.Serializable]
    public class MultiControllerGlyph
    {
        public string XboxGlyphCode;
        public string PlaystationGlyphCode;

        /// <summary>
        /// DualShock pads get the PlayStation code and any other pad gets the Xbox code; with no
        /// pad this returns empty when the check is on, or the Xbox code when it is off.
        /// </summary>
        public string GetGlyphCode(bool nullcheckGamepadUse = true)
        {
            var s = Gamepad.current;
            if (nullcheckGamepadUse && s == null)
            {
                return "";
            }
            
            if (s is UnityEngine.InputSystem.DualShock.DualShockGamepad)
            {
                return PlaystationGlyphCode;
            }
            return XboxGlyphCode;
        }
    }
}
