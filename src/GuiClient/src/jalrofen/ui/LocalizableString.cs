using System.Collections.Generic;
using YamlDotNet.Serialization;
using System;
using System.Linq;
using jalrofen.common;
using jalrofen.system;

namespace jalrofen.localization
{
    /// <summary>
    /// The indexer stores each value with auto false and no comment.
    /// </summary>
    struct translated_string
    {
        public string value { get; set; }
        public bool auto { get; set; }
        public string comment { get; set; }
    }

    partial class LocalizableString
    {
        private static L[] PreferredLanguagesPrivate;
        /// <summary>
        /// Setting this rebuilds the translation order at once. A null value fails the assert
        /// before anything changes.
        /// </summary>
        public static L[] PreferredLanguages { set { Conditions.assert.notNull(value); PreferredLanguagesPrivate = value; makeTranslationsReadyForUI(); } }

        public readonly Dictionary<L, translated_string> data = new Dictionary<L, translated_string>();

        public string this[L index]
        {
            set
            {
                // Takes exactly one language: a second assignment fails because data is no longer
                // empty.
                Conditions.assert.equals(data.Keys.Count, 0);
                Conditions.assert.notNull(value);
                data.Add(index, new translated_string { value = value, auto = false, comment = null });
            }
        }

        /// <summary>
        /// The languages a string is shown in, in the order they are tried: the preferred ones, then the others.
        /// </summary>
        static L[] translationOrder = (L[])Enum.GetValues(typeof(L));

        static void makeTranslationsReadyForUI()
        {
            // Example: preferred [b, a] over all languages [a, b, c] gives [b, a, c].
            translationOrder = PreferredLanguagesPrivate.Concat(((L[])Enum.GetValues(typeof(L))).Except(PreferredLanguagesPrivate)).ToArray();
        }

        /// <summary>
        /// The string in the first language of the translation order it has.
        /// </summary>
        public override string ToString()
        {
            // Null when the string has no value in any language.
            return translationOrder.Where(data.ContainsKey).Select(l => data[l].value).FirstOrDefault();
        }
    }
}
