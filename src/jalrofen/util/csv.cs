/*
 * Reads CSV text line by line. The first line is parsed as the header and handed over with each
 * column's position, and every later line is parsed into fields and passed on with a row index.
 * CsvParser.parse splits each single line. The header's column count is recorded and can also
 * become the expected count.
 */
using System;
using System.IO;
using System.Linq;

namespace jalrofen.util {

    internal class CsvReader {
        readonly bool STRICT_PARSING;
        int EXPECTED_COLUMNS;
        bool _skipFirstLine;
        int? _expectedColumnCount;

        public bool skipFirstLine {
            set { _skipFirstLine = value; }
        }

        public int? expectedColumnCount {
            set { _expectedColumnCount = value; }
        }

        /// <summary>
        /// Owns the reader it creates, so disposing the reader at the end also closes the given
        /// stream.
        /// </summary>
        public void process(Stream stream, Action<(string value, int index)[]> processFirstLine, Action<string[], int> processRow) {
            using (var reader = new StreamReader(stream)) {
                process(() => reader.ReadLine(), processFirstLine, processRow);
            }
        }
        public void process(Func <string> getNextLine , Action<(string value,int index)[]> processFirstLine, Action <string[],int> processRow) {
            var line = getNextLine();
            // A header line is required, so a source with no lines at all fails here.
            if(line == null)
               throw new Exception("The file is empty");
            var headers = CsvParser.parse(line).Select((x, index) => (value: x, index: index)).ToArray();
            // Under strict parsing, the header's width becomes the expected column count only if
            // no count was set beforehand.
            if (_expectedColumnCount == null && STRICT_PARSING)
                _expectedColumnCount = headers.Length;
            EXPECTED_COLUMNS = headers.Length;

            processFirstLine(headers);
            var parseCount = 0;
            while (true) {
                var rec = getNextLine();
                if (rec == null)
                    break;
                parseCount++;
                // skipFirstLine drops the first line after the header, not the header itself.
                if (_skipFirstLine && parseCount == 1)
                    continue;
                if (rec.Length == 0)
                    continue;
                // The index counts every line read after the header from zero, skipped and blank
                // lines included. For example, header, skipped row, then "a,b" gives "a,b" the
                // index 1.
                processRow(CsvParser.parse(rec).ToArray(), parseCount-1);
            }
        }
    }

}
