using System;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using V = DocumentFormat.OpenXml.Vml;

namespace WirteWords.Tests
{
    // The Word commands, through Program.SetWrite (behind the licence), each in a folder of its own.
    // File names carry a '\' as the calling program's do: PB_ or BJ_ goes in after it.
    public class WordTests
    {
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        static string B64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        static Body Read(string path)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Open(path, false))
                return (Body)package.MainDocumentPart.Document.Body.CloneNode(true);
        }

        static string[] BoxTexts(Body body) => body.Descendants<TextBoxContent>().Select(b => b.InnerText).ToArray();

        static string[] Lines(Body body) => body.Elements<Paragraph>().Select(p => p.InnerText).ToArray();

        static uint[] PageWidths(Body body) => body.Descendants<PageSize>().Select(s => s.Width.Value).ToArray();

        // one page, each text in a box 40×20 px at (10, 10 + 30 × its place)
        void Page(string command, string name, string width, params string[] texts)
        {
            string[] items = texts.SelectMany((t, n) => new[] { B64(t), "10", (10 + 30 * n).ToString(), "50", (30 + 30 * n).ToString() }).ToArray();
            Program.SetWrite(new[] { command, Path.Combine(dir, name), width, "1123" }.Concat(items).ToArray());
        }

        [Fact]
        public void TextPB_WritesPositionedTextBoxes()
        {
            Program.SetWrite(new[] { "TextPB", dir + "/out\\p001.docx", "794", "1123", B64("你好"), "10", "10", "50", "40", B64("ab"), "200", "80", "120", "40" });

            Body body = Read(dir + "/out\\PB_p001.docx");
            Assert.Equal(new[] { "你好", "ab" }, BoxTexts(body));
            string[] styles = body.Descendants<V.Rectangle>().Select(r => r.Style.Value).ToArray();
            // pixels to points: 10 px is 7 pt; a box drawn right to left or bottom up keeps a positive size
            Assert.Contains("margin-left:7pt;margin-top:7pt;width:30pt;height:22pt", styles[0]);
            Assert.Contains("margin-left:150pt;margin-top:60pt;width:60pt;height:30pt", styles[1]);
            Assert.All(body.Descendants<V.Rectangle>(), r => Assert.False(r.Stroked.Value));
            RunProperties font = body.Descendants<TextBoxContent>().First().Descendants<RunProperties>().Single();
            Assert.Equal("宋体", font.RunFonts.EastAsia.Value);
            Assert.Equal("27", font.FontSize.Val.Value);
            Assert.Equal(new uint[] { 11906 }, PageWidths(body));
        }

        [Fact]
        public void TextBJ_WritesFlowingLines()
        {
            Program.SetWrite(new[] { "TextBJ", dir + "/out\\p001.docx", "794", "1123", B64("你好"), "0", "30", "40", "50" });

            Body body = Read(dir + "/out\\BJ_p001.docx");
            // 30 px down: two line breaks; 0 px across: one space
            Assert.Equal(new[] { "", "", " 你好" }, Lines(body));
            Run text = body.Descendants<Run>().Last();
            Assert.Equal("27", text.RunProperties.FontSize.Val.Value);
            Assert.Equal(110, text.RunProperties.CharacterScale.Val.Value);
            Assert.Equal("288", body.Elements<Paragraph>().Last().ParagraphProperties.SpacingBetweenLines.Line.Value);
            Assert.Equal(new uint[] { 11906 }, PageWidths(body));
        }

        [Fact]
        public void TextBJ_KeepsItemsOfOneLineTogether_AndStartsALineFor24PxDown()
        {
            // the second item shares the first one's top (within 4 px), the third is 60 px down
            Program.SetWrite(new[] { "TextBJ", dir + "/p.docx", "794", "1123", B64("你好"), "0", "0", "40", "20", B64("ab"), "54", "2", "80", "30", B64("下行"), "0", "60", "40", "80" });

            Assert.Equal(new[] { " 你好   ab", "", " 下行" }, Lines(Read(dir + "/p.docx")));
        }

        [Theory]
        [InlineData("794", 11906u, 16838u)]
        [InlineData("1123", 16838u, 23811u)]
        [InlineData("1633", 24480u, 15840u)]
        [InlineData("1634", 24480u, 15840u)]
        public void PaperSize_FollowsPageWidth(string width, uint twipsWide, uint twipsHigh)
        {
            Program.SetWrite(new[] { "TextPB", dir + "/p.docx", width, "1123" });

            PageSize size = Read(dir + "/p.docx").Descendants<PageSize>().Single();
            Assert.Equal(twipsWide, size.Width.Value);
            Assert.Equal(twipsHigh, size.Height.Value);
        }

        [Theory]
        [InlineData("TextPB_ini", "\"{0}/C:\\my dir\\p001.docx\"", "{0}/C:\\my dir\\PB_p001.docx")]
        [InlineData("TextPB_ini", "\"{0}/C:\\Documents and Settings\\p001.docx\"", "{0}/C:\\Documents and Settings\\PB_p001.docx")]
        [InlineData("TextPB_ini", "{0}/C:\\p001.docx", "{0}/C:\\PB_p001.docx")]
        [InlineData("TextPB_ini", "\"{0}/C:\\p001.docx\"", "{0}/C:\\PB_p001.docx")]
        [InlineData("TextBJ_ini", "\"{0}/C:\\my dir\\p001.docx\"", "{0}/C:\\my dir\\BJ_p001.docx")]
        [InlineData("TextBJ_ini", "\"{0}/C:\\p001.docx\"", "{0}/C:\\BJ_p001.docx")]
        public void Ini_ReadsTheLastLine_WithTheFileNameQuotedWhereItHoldsSpaces(string command, string name, string written)
        {
            string ini = Path.Combine(dir, "w.ini");
            File.WriteAllText(ini, "TextPB x 794 1123\r\n" + command.Replace("_ini", "") + " " + string.Format(name, dir) + " 794 1123 5L2g5aW9 10 10 200 40\r\n\r\n");

            Program.SetWrite(new[] { command, ini });

            Assert.Equal("你好", Read(string.Format(written, dir)).InnerText.Trim());
        }

        [Fact]
        public void TextPB_ini_KeepsAPositiveSizeForABoxDrawnBackwards()
        {
            string ini = Path.Combine(dir, "w.ini");
            File.WriteAllText(ini, "TextPB " + dir + "/p.docx 794 1123 5L2g5aW9 200 40 10 10");

            Program.SetWrite(new[] { "TextPB_ini", ini });

            Assert.Contains("margin-left:150pt;margin-top:30pt;width:142pt;height:22pt", Read(dir + "/p.docx").Descendants<V.Rectangle>().Single().Style.Value);
        }

        [Theory]
        [InlineData("AddWordPB", "TextPB")]
        [InlineData("AddWordBJ", "TextBJ")]
        public void AddWord_MergesNumberedPagesInOrder(string command, string write)
        {
            Page(write, "s\\p002.docx", "1123", "二");
            Page(write, "s\\p001.docx", "794", "一");

            Program.SetWrite(new[] { command, Path.Combine(dir, "all.docx"), Path.Combine(dir, "s\\p"), "0", "2", ".docx" });

            Body body = Read(Path.Combine(dir, "all.docx"));
            Assert.Equal("一二", body.InnerText.Trim().Replace(" ", ""));
            // each page keeps its own paper: A4, then A3
            Assert.Equal(new uint[] { 11906, 16838 }, PageWidths(body));
        }

        [Fact]
        public void AddWord_MergesPBAndBJPagesIntoTwoFiles()
        {
            Page("TextPB", "s\\p001.docx", "794", "批");
            Page("TextBJ", "s\\p001.docx", "794", "报");
            Page("TextBJ", "s\\p002.docx", "794", "建");

            Program.SetWrite(new[] { "AddWord", Path.Combine(dir, "all"), Path.Combine(dir, "s\\p"), "0", "2", ".docx" });

            Assert.Equal(new[] { "批" }, BoxTexts(Read(Path.Combine(dir, "all_1.docx"))));
            Assert.Equal("报建", Read(Path.Combine(dir, "all_2.docx")).InnerText.Replace(" ", ""));
        }

        [Fact]
        public void AddWordPB_SkipsAMissingPage_AndSavesAnEmptyDocumentWhereNoneIs()
        {
            Page("TextPB", "s\\p001.docx", "794", "一");
            Page("TextPB", "s\\p003.docx", "794", "三");

            Program.SetWrite(new[] { "AddWordPB", Path.Combine(dir, "all.docx"), Path.Combine(dir, "s\\p"), "0", "3", ".docx" });
            Program.SetWrite(new[] { "AddWordPB", Path.Combine(dir, "none.docx"), Path.Combine(dir, "s\\p"), "3", "9", ".docx" });

            Assert.Equal(new[] { "一", "三" }, BoxTexts(Read(Path.Combine(dir, "all.docx"))));
            Body none = Read(Path.Combine(dir, "none.docx"));
            Assert.Equal("", none.InnerText);
            Assert.Single(none.Elements<Paragraph>());
        }
    }
}
