// Stand-in for the PDF service (it makes a PDF of the design's SVG drawing). No package served here renders SVG,
// so it does not draw the picture: it answers with the received document wrapped plainly, a PDF whose pages hold
// the document's text, line by line, in Courier. Each document received is kept (received lists them).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ixsavo.standins
{
    public class PdfStandIn
    {
        const int linesPerPage = 70, charactersPerLine = 95;
        readonly List<string> documents = new List<string>();

        public List<string> received { get { lock (documents) return documents.ToList(); } }

        internal reply answer(string method, byte[] body)
        {
            if (method != "POST")
                return reply.text(405, "pdf takes POST");
            var document = Encoding.UTF8.GetString(body);
            lock (documents) documents.Add(document);
            return new reply { status = 200, contentType = "application/pdf", body = wrap(document) };
        }

        public static byte[] wrap(string document)
        {
            var lines = new List<string>();
            foreach (var line in document.Replace("\r", "").Split('\n'))
                for (var at = 0; at == 0 || at < line.Length; at += charactersPerLine)
                    lines.Add(line.Substring(at, System.Math.Min(charactersPerLine, line.Length - at)));
            var pages = Enumerable.Range(0, (lines.Count + linesPerPage - 1) / linesPerPage)
                .Select(p => lines.Skip(p * linesPerPage).Take(linesPerPage).ToList()).ToList();

            var objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var kids = string.Join(" ", pages.Select((_, i) => $"{4 + 2 * i} 0 R"));
            objects.Add($"<< /Type /Pages /Kids [{kids}] /Count {pages.Count} >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            for (var i = 0; i < pages.Count; i++)
            {
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 20 810 Td\n");
                foreach (var line in pages[i])
                    content.Append('(').Append(escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        static string escape(string line)
        {
            var text = new StringBuilder();
            foreach (var c in line)
                if (c == '\\' || c == '(' || c == ')') text.Append('\\').Append(c);
                else text.Append(c >= ' ' && c < 127 ? c : '?');
            return text.ToString();
        }
    }
}
