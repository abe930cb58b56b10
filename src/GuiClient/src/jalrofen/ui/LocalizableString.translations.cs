using System;
using System.Linq;

namespace jalrofen.localization
{
    partial class LocalizableString
    {
        /// <summary>
        /// The languages a string is shown in, in the order they are tried: the preferred ones, then the others.
        /// </summary>
        static L[] translationOrder = (L[])Enum.GetValues(typeof(L));

        static void makeTranslationsReadyForUI()
        {
            translationOrder = PreferredLanguagesPrivate.Concat(((L[])Enum.GetValues(typeof(L))).Except(PreferredLanguagesPrivate)).ToArray();
        }

        /// <summary>
        /// The string in the first language of the translation order it has.
        /// </summary>
        public override string ToString()
        {
            return translationOrder.Where(data.ContainsKey).Select(l => data[l].value).FirstOrDefault();
        }
    }
}
