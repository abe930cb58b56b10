using System.Collections.Generic;
using System.Text;

namespace jalrofen.util {

    /// <summary>
    /// Splits one CSV line into its fields: commas separate them, a field in double quotes may hold
    /// commas, and a doubled quote inside it stands for one quote.
    /// </summary>
    internal static class CsvParser {
        public static IEnumerable<string> parse(string line) {
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++) {
                var c = line[i];
                if (quoted) {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"')
                        field.Append(line[++i]);
                    else
                        quoted = false;
                } else if (c == '"') {
                    // A quote opens quoting even mid-field, and the quotes themselves are never
                    // kept: a"b,c" reads as the one field ab,c.
                    quoted = true;
                } else if (c == ',') {
                    fields.Add(field.ToString());
                    field.Clear();
                } else {
                    field.Append(c);
                }
            }
            // The last field is always added, so an empty line gives one empty field and a
            // trailing comma gives an empty last field.
            fields.Add(field.ToString());
            return fields;
        }
    }
}
