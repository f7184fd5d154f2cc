// Stands in for I2 Localization's I2.Loc.LocalizationManager: the current language and GetTranslation.
// The game's terms are read once from its language data, Data/I2Languages.json next to the running
// program (a JSON object of term to English text). A term the data does not hold, or no data file,
// gives the term's own name back.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static Dictionary<string, string> terms;

        public static string CurrentLanguage { get; set; } = "English";

        /// <summary>The other arguments (right-to-left fixes, parameters, another language) change nothing for the game's English terms.</summary>
        public static string GetTranslation(string term, bool fixRightToLeft = true, int maxLineLength = 0, bool ignoreNumbers = true,
            bool applyParameters = false, UnityEngine.GameObject parametersRoot = null, string language = null)
        {
            if (terms == null)
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Data", "I2Languages.json");
                terms = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
            }
            return term != null && terms.TryGetValue(term, out var text) ? text : term;
        }
    }
}
