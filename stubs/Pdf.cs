// Stand-in for Aspose.Pdf, a paid library that the registry here does not serve: only the members that
// Program.cs calls, handing the work on to PDFsharp.
using System;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf
{
    // Stand-in for the licence: there is no valid licence here, so it always refuses.
    public class License
    {
        public void SetLicense(string path)
        {
            throw new InvalidOperationException("No valid Aspose.Pdf licence: " + path);
        }
    }

    // an unlocked document: the pages of the PDF it opens, copied into a document of no encryption
    public class Document : IDisposable
    {
        PdfDocument doc = new PdfDocument();

        public Document()
        {
        }

        // opens as a PDF with an empty user password does
        public Document(Stream stream) : this(stream, "")
        {
        }

        // a wrong password, or a stream that is no PDF, throws
        public Document(Stream stream, string password)
        {
            stream.Position = 0;
            using (PdfDocument src = PdfReader.Open(stream, password, PdfDocumentOpenMode.Import))
                foreach (PdfPage page in src.Pages)
                    doc.AddPage(page);
        }

        // a PDF needs a page: an empty document is saved as one blank page
        public void Save(string path)
        {
            if (doc.PageCount == 0)
                doc.AddPage();
            doc.Save(path);
        }

        // the source is let go once its pages are copied: nothing more is held
        public void FreeMemory()
        {
        }

        public void Dispose()
        {
            doc.Dispose();
        }
    }
}

namespace Aspose.Pdf.Facades
{
    public class PdfFileInfo
    {
        public bool IsEncrypted { get; private set; }

        public void BindPdf(Stream stream)
        {
            try
            {
                // the reader asks for a password only where the PDF is locked by one, and is stopped there
                using (PdfDocument doc = PdfReader.Open(stream, PdfDocumentOpenMode.Import, args => { IsEncrypted = true; args.Abort = true; }))
                    // one that opens with the empty user password still keeps its encryption dictionary
                    IsEncrypted = doc.SecurityHandler.Elements.ContainsKey("/Filter");
            }
            catch (Exception)
            {
                // locked (the reader stopped at the password) or no PDF: opening it as a Document tells which
            }
        }
    }
}
