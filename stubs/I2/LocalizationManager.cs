// Stand-in for I2 Localization (runtime part: LocalizationManager, LanguageSourceData, TermData).
// Written from the project's callers. Real lookup: the translations are read once from
// data/Localization.csv (first row "Key,English [en],French [fr]", then one row per term).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public class TermData
    {
        public string Term;
        public string[] Languages;
    }

    public class LanguageSourceData
    {
        public List<TermData> mTerms = new List<TermData>();
    }

    public static class LocalizationManager
    {
        static string dataPath;
        static List<LanguageSourceData> sources;
        static readonly Dictionary<string, TermData> terms = new Dictionary<string, TermData>();
        static string[] names = new string[0];
        static string[] codes = new string[0];
        static int current;

        /// <summary>
        /// Host setting, not part of I2: the CSV file to read. When null, data/Localization.csv is
        /// looked for upward from the app folder and the working folder. Setting it reloads.
        /// </summary>
        public static string DataPath
        {
            get { return dataPath; }
            set { dataPath = value; sources = null; }
        }

        /// <summary>
        /// ILocalizationParamsManager is declared in the game assembly, so the list holds plain
        /// objects and GetParameterValue is called late-bound.
        /// </summary>
        public static readonly List<object> ParamManagers = new List<object>();

        public static event Action OnLocalizeEvent;

        public static List<LanguageSourceData> Sources
        {
            get { Load(); return sources; }
        }

        public static string CurrentLanguage
        {
            get { Load(); return names.Length > 0 ? names[current] : ""; }
        }

        /// <summary>
        /// Setting a code the data has switches language and relocalizes; other codes are ignored.
        /// </summary>
        public static string CurrentLanguageCode
        {
            get { Load(); return codes.Length > 0 ? codes[current] : ""; }
            set
            {
                Load();
                int i = Array.IndexOf(codes, value);
                if (i < 0 || i == current)
                {
                    return;
                }
                current = i;
                LocalizeAll(true);
            }
        }

        public static string GetLanguageCode(string language)
        {
            int i = FindLanguage(language);
            return i < 0 ? "" : codes[i];
        }

        public static void LocalizeAll(bool Force = false)
        {
            OnLocalizeEvent?.Invoke();
        }

        /// <summary>
        /// A term that is unknown or empty in the language gives "": the callers format, replace
        /// and concatenate the result, and markup terms (Formatting/...) must add nothing.
        /// </summary>
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null, bool allowLocalizedParameters = true)
        {
            return TryGetTranslation(Term, out string translation, FixForRTL, maxLineLengthForRTL, ignoreRTLnumbers, applyParameters, localParametersRoot, overrideLanguage, allowLocalizedParameters) ? translation : "";
        }

        /// <summary>
        /// False with a null translation when the term is unknown or empty in the language, so the
        /// callers' own fallbacks ("[key]", "") apply. overrideLanguage is a name or a code.
        /// </summary>
        public static bool TryGetTranslation(string Term, out string Translation, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null, bool allowLocalizedParameters = true)
        {
            Load();
            int language = overrideLanguage == null ? current : FindLanguage(overrideLanguage);
            if (language < 0)
            {
                language = current;
            }
            Translation = null;
            if (Term == null || !terms.TryGetValue(Term, out TermData data) || string.IsNullOrEmpty(data.Languages[language]))
            {
                return false;
            }
            Translation = data.Languages[language];
            if (applyParameters)
            {
                ApplyLocalizationParams(ref Translation, allowLocalizedParameters);
            }
            return true;
        }

        /// <summary>
        /// Replaces each {[NAME]} with the first non-null GetParameterValue(NAME) of the
        /// ParamManagers; a parameter no manager knows stays as written.
        /// </summary>
        public static void ApplyLocalizationParams(ref string translation, bool allowLocalizedParameters = true)
        {
            if (translation == null)
            {
                return;
            }
            int start = 0;
            while ((start = translation.IndexOf("{[", start, StringComparison.Ordinal)) >= 0)
            {
                int end = translation.IndexOf("]}", start + 2, StringComparison.Ordinal);
                if (end < 0)
                {
                    break;
                }
                string name = translation.Substring(start + 2, end - start - 2);
                string value = null;
                foreach (object manager in ParamManagers.ToArray())
                {
                    value = ((dynamic)manager).GetParameterValue(name);
                    if (value != null)
                    {
                        break;
                    }
                }
                if (value == null)
                {
                    start = end + 2;
                    continue;
                }
                translation = translation.Substring(0, start) + value + translation.Substring(end + 2);
                start += value.Length;
            }
        }

        static int FindLanguage(string language)
        {
            Load();
            int i = Array.IndexOf(names, language);
            return i >= 0 ? i : Array.IndexOf(codes, language);
        }

        static void Load()
        {
            if (sources != null)
            {
                return;
            }
            string oldCode = codes.Length > 0 ? codes[current] : null;
            var source = new LanguageSourceData();
            sources = new List<LanguageSourceData> { source };
            terms.Clear();
            names = codes = new string[0];
            current = 0;
            string path = dataPath ?? FindDataFile();
            if (path == null || !File.Exists(path))
            {
                Debug.LogWarning("Localization data not found: " + (path ?? "data/Localization.csv"));
                return;
            }
            List<List<string>> rows = ParseCsv(File.ReadAllText(path));
            List<string> header = rows[0];
            names = new string[header.Count - 1];
            codes = new string[header.Count - 1];
            for (int j = 1; j < header.Count; j++)
            {
                // "English [en]" gives name and code; a bare "en" is both.
                string cell = header[j].Trim();
                int b = cell.IndexOf('[');
                names[j - 1] = b < 0 ? cell : cell.Substring(0, b).Trim();
                codes[j - 1] = b < 0 ? cell : cell.Substring(b + 1).TrimEnd(']').Trim();
            }
            for (int r = 1; r < rows.Count; r++)
            {
                List<string> row = rows[r];
                if (row[0].Length == 0)
                {
                    continue;
                }
                var data = new TermData { Term = row[0], Languages = new string[names.Length] };
                for (int j = 0; j < names.Length; j++)
                {
                    data.Languages[j] = j + 1 < row.Count ? row[j + 1] : "";
                }
                source.mTerms.Add(data);
                terms[data.Term] = data;
            }
            current = Math.Max(0, Array.IndexOf(codes, oldCode));
        }

        static string FindDataFile()
        {
            foreach (string root in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (DirectoryInfo dir = new DirectoryInfo(root); dir != null; dir = dir.Parent)
                {
                    string path = Path.Combine(dir.FullName, "data", "Localization.csv");
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// RFC 4180 CSV: quoted fields may hold commas, newlines and doubled quotes.
        /// </summary>
        static List<List<string>> ParseCsv(string text)
        {
            text = text.Replace("\r\n", "\n");
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        field.Append(c);
                    }
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',' || c == '\n')
                {
                    row.Add(field.ToString());
                    field.Clear();
                    if (c == '\n')
                    {
                        rows.Add(row);
                        row = new List<string>();
                    }
                }
                else
                {
                    field.Append(c);
                }
            }
            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }
    }
}
