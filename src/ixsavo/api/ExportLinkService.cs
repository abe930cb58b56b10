using jalrofen.app;
using jalrofen.config;
using ixsavo.app;
using ixsavo.model;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using jalrofen.drawing;
using jalrofen.drawing.svg;
using jalrofen.util.net;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.view.app;

namespace ixsavo.api {

    /// <summary>
    /// Sends designs to the share-link and PDF services and draws a design view as SVG.
    /// </summary>
    internal class ExportLinkService {

        // Posts the design to the share-link web app; the link it serves the design back under (null: no service set).
        public async Task<string> createLink(BeamAnalysisModel design) {
            var endpoint = SHEndpoints.webAppEndpoint;
            if (string.IsNullOrEmpty(endpoint))
                return null;
            // The response is read before it is disposed. A reply without "link" gives null, and a
            // body that is not JSON throws.
            using (var response = await AsyncClient.postAsync(endpoint + SHEndpoints.beam_analysis + "/", design))
                return (string)JObject.Parse(await readText(response))["link"];
        }

        // The design as the view that shows it draws it, as an SVG document.
        public static string drawSvg(IPortableView designView) {
            var frame = designView.frame;
            // The height is at least the content's bottom, so content below the frame is kept. For
            // example, a frame 400 high with a subview at y = 300 and 200 high gives 500. Hidden
            // subviews, and everything in them, are left out. A view with no subviews counts as 0.
            var svg = new SvgGraphics(frame.Width, System.Math.Max(frame.Height, bottom(designView)));
            designView.onPaint(svg);
            return svg.ToString();
        }

        // How far down the view's shown content reaches (a scroll view's content runs past its frame).
        static double bottom(IPortableView view) =>
            view.subviews.Where(s => !s.isHidden).Select(s => s.frame.y + System.Math.Max(s.frame.height, bottom(s))).DefaultIfEmpty(0).Max();

        // Has the PDF service make a PDF of the design's SVG drawing (null: no service set).
        public async Task<byte[]> createPdf(string svg) {
            var endpoint = SHEndpoints.pdfEndpoint;
            if (string.IsNullOrEmpty(endpoint))
                return null;
            using (var response = await AsyncClient.postAsync(endpoint, svg))
            using (var pdf = new MemoryStream()) {
                // The whole body is copied before ToArray. An empty body gives a zero-length
                // array.
                await response.GetResponseStream().CopyToAsync(pdf);
                return pdf.ToArray();
            }
        }

        static async Task<string> readText(HttpWebResponse response) {
            using (var reader = new StreamReader(response.GetResponseStream()))
                return await reader.ReadToEndAsync();
        }
    }
}
