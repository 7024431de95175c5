/*
 * Supplies I2 Localization parameter values and switches the active language. While enabled, this
 * component is the only registered parameter manager, and every lookup goes through
 * GetParameterValueShared, which picks a form by prefix or suffix. Switching language sets I2's
 * code from the enum name, stores it in meta-progression data and updates fonts.
 */
using I2.Loc;
using UnityEngine;
using Febucci.UI.Core;

namespace RenreDor.Shared.RichText
{
    public class LocalizedParamaterManager : MonoBehaviour, ILocalizationParamsManager
    {
        /// <summary>
        /// Member names are used verbatim as I2 language codes, so renaming a member changes the
        /// code sent; the explicit values keep each member's number fixed.
        /// </summary>
        public enum LanguageCode
        {
            en = 0,
            ru = 1,
            ja = 2,

            zh_CN = 3,
            ko = 4,
            zh_TW = 5,
            pt = 6,
            pl = 7,

            fr = 100,
            de = 101,
            es = 102

        }

        public static LanguageCode currentLang;

        /// <summary>
        /// Applies the saved language; because SwitchActiveLanguage also saves, this writes the
        /// same value back.
        /// </summary>
        public static void LocalizeOnStartup() 
        {
            var settingsLang = SaveUtility.metaProgressionData.languageCode;
            currentLang = settingsLang;
            SwitchActiveLanguage(currentLang);
        }

        public void OnEnable()
        {
            // Clearing first leaves this as the only parameter manager, and LocalizeAll then
            // re-resolves existing text with it.
            LocalizationManager.ParamManagers.Clear();
            LocalizationManager.ParamManagers.Add(this);

            LocalizationManager.LocalizeAll(true);
        }
        public void OnDisable()
        {
            LocalizationManager.ParamManagers.Remove(this);
        }

        public string GetParameterValue(string ParamName)
        {
            return GetParameterValueShared(ParamName);
        }

        public static string GetParameterValueShared(string ParamName)
        {
            // Names starting with '.' are looked up with the dot included and returned without
            // ParameterFormatter.
            if (ParamName.StartsWith("."))
            {
                return LocalizationManager.GetTranslation($"Parameters/{ParamName}");
            }

            // In the '~' form, characters 1–2 are the player number (0 if they fail to parse) and
            // the text from index 3 on is the binding name. A missing input manager yields an
            // empty string, and any exception returns the raw name.
            if (ParamName.StartsWith("~"))
            {
                try
                {
                    if (ControllerUIInputManager.Instance == null)
                    {
                        return "";
                    }

                    int.TryParse(ParamName.Substring(1, 2), out int player);
                    return RichTextHelpers.GetLocalizedBindingName(ControllerUIInputManager.Instance.input, ParamName.Substring(3), player);
                }
                catch
                {
                    return ParamName;
                }
            }

            // The '^' form selects the Nth '^'-separated segment of a translation, e.g. "Foo^2"
            // against the text "a^bb^c" gives "bb". Only the second- and third-to-last characters
            // are checked, so N has one or two digits.
            if (ParamName.Length >= 3 && (ParamName[ParamName.Length - 2] == '^' || ParamName[ParamName.Length - 3] == '^'))
            {
                try
                {
                    int iSplit = ParamName.IndexOf('^');
                    int instance = int.Parse(ParamName.Substring(iSplit + 1));
                    string op = LocalizationManager.GetTranslation($"Parameters/{ParamName.Substring(0, iSplit)}");
                    int startingIndex = -1;
                    int endingIndex = 0;
                    // Position 0 and each '^' mark a segment start; N counts down at each start
                    // until it reaches 0, and the next '^' then ends the segment. For "a^bb^c"
                    // with N=2: i=0 leaves 1, i=1 reaches 0 so the start is 1, and i=4 ends the
                    // segment.
                    for (int i = 0; i < op.Length; i++)
                    {
                        if (op[i] == '^' || i == 0)
                        {
                            if (startingIndex != -1)
                            {
                                endingIndex = i;
                                break;
                            }
                            else
                            {
                                instance--;
                                if (instance == 0)
                                {
                                    startingIndex = i;
                                }
                            }
                        }
                    }

                    // A start found on a '^' is moved past it (1 becomes 2, giving "bb"). If N
                    // exceeds the segment count, the start stays -1 and becomes 0, so the whole
                    // text is returned.
                    if (startingIndex != 0)
                    {
                        startingIndex += 1;
                    }
                    // No closing '^' was found, so the segment runs to the end of the text.
                    if (endingIndex == 0)
                    {
                        endingIndex = op.Length;
                    }

                    return RichTextHelpers.ParameterFormatter(op.Substring(startingIndex, endingIndex - startingIndex), false);
                }
                catch
                {
                    // Parse or substring failures return a visible marker instead of throwing into
                    // the localizer.
                    return "[Loc Error]";
                }

            }

            return RichTextHelpers.ParameterFormatter(LocalizationManager.GetTranslation($"Parameters/{ParamName}"), false);
        }


        public static void SwitchActiveLanguage(LanguageCode languageCode)
        {
            LocalizationManager.CurrentLanguageCode = languageCode.ToString();

            currentLang = languageCode;

            SaveUtility.metaProgressionData.languageCode = currentLang;
            SaveUtility.SaveMetaprogressionData();

            FontSettingsManager.OnUpdateLang(languageCode);
        }
    }
}
