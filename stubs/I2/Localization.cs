// Small working replacement for I2 Localization (I2.Loc): terms and their translations come from
// I2Languages.csv beside the build output (src/Resources/I2Languages.csv), one column a language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    /// <summary>
    /// Writes its term's translation in the current language into the Text on its object.
    /// </summary>
    public class Localize : MonoBehaviour
    {
        private string term;

        public string Term
        {
            get { return term; }
            set
            {
                term = value;
                OnLocalize();
            }
        }

        internal void OnLocalize()
        {
            Text text = GetComponent<Text>();
            if (text != null && term != null)
                text.text = LocalizationManager.GetTranslation(term);
        }
    }

    public static class LocalizationManager
    {
        private static string[] languages;
        private static Dictionary<string, string[]> terms;
        private static int current;

        public static bool HasLanguage(string language)
        {
            Load();
            return Array.IndexOf(languages, language) >= 0;
        }

        /// <summary>
        /// Setting a language the data holds localizes every Localize in the scene again.
        /// </summary>
        public static string CurrentLanguage
        {
            get
            {
                Load();
                return languages[current];
            }
            set
            {
                if (!HasLanguage(value))
                    return;
                current = Array.IndexOf(languages, value);
                foreach (Localize localize in Host.Objects.SelectMany(o => o.components).OfType<Localize>())
                    localize.OnLocalize();
            }
        }

        /// <summary>
        /// A term missing from the data shows as itself.
        /// </summary>
        internal static string GetTranslation(string term)
        {
            Load();
            return terms.TryGetValue(term, out string[] row) && row[current] != "" ? row[current] : term;
        }

        internal static void Reset()
        {
            current = 0;
        }

        private static void Load()
        {
            if (terms != null)
                return;
            List<string[]> rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "I2Languages.csv")).Select(ParseLine).ToList();
            languages = rows[0].Skip(1).ToArray();
            terms = rows.Skip(1).ToDictionary(row => row[0], row => row.Skip(1).Concat(Enumerable.Repeat("", languages.Length)).Take(languages.Length).ToArray());
        }

        /// <summary>
        /// Splits one CSV line; a quoted field may hold commas and doubled quotes.
        /// </summary>
        private static string[] ParseLine(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    field.Append(line[++i]);
                else if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
