// Stand-in for iTextSharp's iTextSharp.text.html.simpleparser.HTMLWorker, which the payment pages call to write
// the PDF invoice. The NuGet package iTextSharp.LGPLv2.Core has no class of that name; this one has the members
// the pages call and hands the HTML to the package's own parser (HtmlWorker). An <img> on another host (the
// invoice's logo) is not fetched, as there is no network here: it becomes a blank placeholder. Built into the
// site from src/CyleVio.csproj.
using System;
using System.IO;
using System.util;

namespace iTextSharp.text.html.simpleparser
{
    public class HTMLWorker
    {
        readonly HtmlWorker worker;

        public HTMLWorker(IDocListener document)
        {
            worker = new HtmlWorker(document);
            worker.InterfaceProps = new NullValueDictionary<string, object> { { "img_provider", new RemoteImagesBlank() } };
        }

        /// <summary>Adds the elements of the HTML to the document.</summary>
        public void Parse(TextReader reader)
        {
            worker.Parse(reader);
        }

        class RemoteImagesBlank : IImageProvider
        {
            // A 1x1 white PNG.
            static readonly byte[] Blank = Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

            public Image GetImage(string src, INullValueDictionary<string, string> h, ChainedProperties cprops, IDocListener doc)
            {
                return src.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || src.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                    ? Image.GetInstance(Blank) : null;
            }
        }
    }
}
