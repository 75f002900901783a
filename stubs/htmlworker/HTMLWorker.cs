// Stand-in for iTextSharp's iTextSharp.text.html.simpleparser.HTMLWorker, which the payment pages call to write
// the PDF invoice. The NuGet package iTextSharp.LGPLv2.Core has no class of that name; this one has the members
// the pages call and hands the HTML to the package's own parser (HtmlWorker). Built into the site from
// src/CyleVio.csproj.
using System.IO;

namespace iTextSharp.text.html.simpleparser
{
    public class HTMLWorker
    {
        readonly HtmlWorker worker;

        public HTMLWorker(IDocListener document)
        {
            worker = new HtmlWorker(document);
        }

        /// <summary>Adds the elements of the HTML to the document.</summary>
        public void Parse(TextReader reader)
        {
            worker.Parse(reader);
        }
    }
}
