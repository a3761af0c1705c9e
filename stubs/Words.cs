// Stand-in for Aspose.Words, a paid library that the registry here does not serve: only the members that
// Program.cs calls, writing WordprocessingML with DocumentFormat.OpenXml. Sizes are in points, as Aspose's are.
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using V = DocumentFormat.OpenXml.Vml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    // Stand-in for the licence: there is no valid licence here, so it always refuses.
    public class License
    {
        public void SetLicense(string path)
        {
            throw new InvalidOperationException("No valid Aspose.Words licence: " + path);
        }
    }

    public enum ImportFormatMode { KeepSourceFormatting }
    public enum PaperSize { A4, A3, Ledger }
    public enum LineSpacingRule { Multiple }

    public class Document
    {
        internal W.Body Body;

        // a blank document: one section (Letter, margins of one inch) and one empty paragraph
        public Document()
        {
            Body = new W.Body(new W.Paragraph(), new W.SectionProperties(
                new W.PageSize { Width = 12240, Height = 15840 },
                new W.PageMargin { Top = 1440, Right = 1440, Bottom = 1440, Left = 1440, Header = 720, Footer = 720, Gutter = 0 }));
        }

        public Document(string path)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Open(path, false))
                Body = (W.Body)package.MainDocumentPart.Document.Body.CloneNode(true);
        }

        public void Save(string path)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
                package.AddMainDocumentPart().Document = new W.Document((W.Body)Body.CloneNode(true));
        }

        // src follows on a new page: this document's last section ends at its last paragraph, and src's sections,
        // each with its own page, come after it; its runs carry their own formatting
        public void AppendDocument(Document src, ImportFormatMode mode)
        {
            W.SectionProperties section = Body.Elements<W.SectionProperties>().Last();
            section.Remove();
            W.Paragraph last = Body.LastChild as W.Paragraph ?? Body.AppendChild(new W.Paragraph());
            (last.ParagraphProperties ??= new W.ParagraphProperties()).SectionProperties = section;
            foreach (OpenXmlElement element in src.Body.ChildElements)
                Body.AppendChild(element.CloneNode(true));
        }
    }

    // writes at the end of the document
    public class DocumentBuilder
    {
        W.Paragraph paragraph;

        public DocumentBuilder(Document doc)
        {
            paragraph = doc.Body.Elements<W.Paragraph>().Last();
            PageSetup = new PageSetup(doc.Body.Elements<W.SectionProperties>().Last());
        }

        public Font Font { get; } = new Font();
        public PageSetup PageSetup { get; }
        public ParagraphFormat ParagraphFormat => new ParagraphFormat(paragraph);

        // "\r\n" starts a new paragraph, formatted as the one before it
        public void Write(string text)
        {
            string[] parts = text.Split("\r\n");
            for (int n = 0; n < parts.Length; n++)
            {
                if (n > 0)
                {
                    W.Paragraph next = new W.Paragraph();
                    if (paragraph.ParagraphProperties != null)
                        next.ParagraphProperties = (W.ParagraphProperties)paragraph.ParagraphProperties.CloneNode(true);
                    paragraph = paragraph.InsertAfterSelf(next);
                }
                if (parts[n] != "")
                    paragraph.AppendChild(new W.Run(Font.Properties.CloneNode(true), Run.NewText(parts[n])));
            }
        }

        public void InsertNode(Drawing.Shape shape)
        {
            paragraph.AppendChild(shape.ToRun());
        }
    }

    // the formatting of the text written after it is set
    public class Font
    {
        internal W.RunProperties Properties = new W.RunProperties();
        W.RunFonts Fonts => Properties.RunFonts ??= new W.RunFonts();

        public System.Drawing.Color Color { set => Properties.Color = new W.Color { Val = $"{value.R:X2}{value.G:X2}{value.B:X2}" }; }
        public string Name { set { NameAscii = value; NameFarEast = value; NameOther = value; Fonts.ComplexScript = value; } }
        public string NameAscii { set => Fonts.Ascii = value; }
        public string NameFarEast { set => Fonts.EastAsia = value; }
        public string NameOther { set => Fonts.HighAnsi = value; }
        // points, written in half-points
        public double Size { set => Properties.FontSize = new W.FontSize { Val = ((int)Math.Round(value * 2)).ToString() }; }
        // percent of the normal width
        public int Scaling { set => Properties.CharacterScale = new W.CharacterScale { Val = value }; }
    }

    public class PageSetup
    {
        W.SectionProperties section;

        internal PageSetup(W.SectionProperties section)
        {
            this.section = section;
        }

        W.PageMargin Margin => section.GetFirstChild<W.PageMargin>();

        // in twips (1/20 point): A4 210×297 mm, A3 297×420 mm, Ledger 17×11 in
        public PaperSize PaperSize
        {
            set
            {
                W.PageSize size = section.GetFirstChild<W.PageSize>();
                size.Width = value == PaperSize.A4 ? 11906u : value == PaperSize.A3 ? 16838u : 24480u;
                size.Height = value == PaperSize.A4 ? 16838u : value == PaperSize.A3 ? 23811u : 15840u;
            }
        }
        public double LeftMargin { set => Margin.Left = (uint)Math.Round(value * 20); }
        public double RightMargin { set => Margin.Right = (uint)Math.Round(value * 20); }
        public double TopMargin { set => Margin.Top = (int)Math.Round(value * 20); }
        public double BottomMargin { set => Margin.Bottom = (int)Math.Round(value * 20); }
    }

    // the formatting of the paragraph being written, which the paragraphs after it take on
    public class ParagraphFormat
    {
        W.Paragraph paragraph;

        internal ParagraphFormat(W.Paragraph paragraph)
        {
            this.paragraph = paragraph;
        }

        W.SpacingBetweenLines Spacing => (paragraph.ParagraphProperties ??= new W.ParagraphProperties()).SpacingBetweenLines ??= new W.SpacingBetweenLines();

        public LineSpacingRule LineSpacingRule { set => Spacing.LineRule = W.LineSpacingRuleValues.Auto; }
        // points; with Multiple 12 points is one line, 240 in WordprocessingML
        public double LineSpacing { set => Spacing.Line = ((int)Math.Round(value * 20)).ToString(); }
    }

    public class Paragraph
    {
        internal W.Paragraph Node = new W.Paragraph();

        public Paragraph(Document doc)
        {
        }

        public void AppendChild(Run run)
        {
            Node.AppendChild(run.Node);
        }
    }

    public class Run
    {
        internal W.Run Node = new W.Run();

        public Run(Document doc)
        {
            Node.AppendChild(Font.Properties);
        }

        public Font Font { get; } = new Font();
        public string Text { set => Node.AppendChild(NewText(value)); }

        internal static W.Text NewText(string text)
        {
            return new W.Text(text) { Space = SpaceProcessingModeValues.Preserve };
        }
    }
}

namespace Aspose.Words.Drawing
{
    public enum ShapeType { TextBox }
    public enum WrapType { None }

    public class TextBox
    {
        public double InternalMarginLeft { get; set; }
        public double InternalMarginRight { get; set; }
        public double InternalMarginTop { get; set; }
        public double InternalMarginBottom { get; set; }
    }

    public class Shape
    {
        W.TextBoxContent content = new W.TextBoxContent();

        public Shape(Document doc, ShapeType type)
        {
        }

        public TextBox TextBox { get; } = new TextBox();
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public WrapType WrapType { get; set; }
        public bool Stroked { get; set; } = true;

        public void AppendChild(Paragraph paragraph)
        {
            content.AppendChild(paragraph.Node);
        }

        // a VML text box placed from the page's top left; with no wrap element it floats in front of the text
        internal W.Run ToRun()
        {
            return new W.Run(new W.Picture(new V.Rectangle(new V.TextBox(content)
            {
                Inset = FormattableString.Invariant($"{TextBox.InternalMarginLeft}pt,{TextBox.InternalMarginTop}pt,{TextBox.InternalMarginRight}pt,{TextBox.InternalMarginBottom}pt")
            })
            {
                Style = FormattableString.Invariant($"position:absolute;mso-position-horizontal-relative:page;mso-position-vertical-relative:page;margin-left:{Left}pt;margin-top:{Top}pt;width:{Width}pt;height:{Height}pt;z-index:1"),
                Stroked = Stroked
            }));
        }
    }
}
