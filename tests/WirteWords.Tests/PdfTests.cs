using System;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace WirteWords.Tests
{
    // pdfOutSave, through Program.SetWrite (behind the licence), on PDFs that the test locks itself.
    public class PdfTests
    {
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        string Locked(string userPassword, string ownerPassword)
        {
            string path = Path.Combine(dir, "in.pdf");
            using (PdfDocument doc = new PdfDocument())
            {
                doc.AddPage();
                doc.AddPage();
                doc.SecuritySettings.UserPassword = userPassword;
                doc.SecuritySettings.OwnerPassword = ownerPassword;
                doc.Save(path);
            }
            return path;
        }

        static int OpenUnlocked(string path)
        {
            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                return doc.PageCount;
        }

        [Fact]
        public void PdfOutSave_SavesAnUnlockedCopy()
        {
            string input = Locked("user", "owner");
            Assert.ThrowsAny<Exception>(() => OpenUnlocked(input));

            Program.SetWrite(new[] { "pdfOutSave", input, Path.Combine(dir, "out.pdf"), "user" });

            Assert.Equal(2, OpenUnlocked(Path.Combine(dir, "out.pdf")));
        }

        [Fact]
        public void PdfOutSave_OpensAnOwnerLockWithoutPassword_ForBELVIREL()
        {
            string input = Locked("", "owner");

            Program.SetWrite(new[] { "pdfOutSave", input, Path.Combine(dir, "out.pdf"), "BELVIREL" });

            Assert.Equal(2, OpenUnlocked(Path.Combine(dir, "out.pdf")));
        }

        [Fact]
        public void PdfOutSave_LeavesAnEmptyPdfAtTheIniName_WhereItFailsToOpen()
        {
            string locked = Locked("user", "owner");
            string noPdf = Path.Combine(dir, "no.pdf");
            File.WriteAllText(noPdf, "no PDF");

            Program.SetWrite(new[] { "pdfOutSave", locked, Path.Combine(dir, "wrong.pdf"), "wrong" });
            Program.SetWrite(new[] { "pdfOutSave", noPdf, Path.Combine(dir, "bad.pdf"), "" });

            Assert.False(File.Exists(Path.Combine(dir, "wrong.pdf")));
            Assert.Equal(1, OpenUnlocked(Path.Combine(dir, "wrong.ini")));
            Assert.False(File.Exists(Path.Combine(dir, "bad.pdf")));
            Assert.Equal(1, OpenUnlocked(Path.Combine(dir, "bad.ini")));
        }
    }
}
