using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Aspose.Words;
using Aspose.Words.Drawing;

namespace WirteWords
{
    class Program
    {
        //base64解密
        public static string DecodeBase64(Encoding encode, string result)
        {
            string decode = "";
            // Invalid Base64 throws here, outside the try; only a failure in turning the bytes
            // into text falls back to returning the input unchanged.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }
        public static string DecodeBase64(string result)
        {
            string decode = DecodeBase64(Encoding.UTF8, result);
            return decode;
        }

        #region 报建图片生成word
        //报建
        //获取间距字符
        static string GetSpace_BJ(int nWidth, DocumentBuilder builder)
        {
            builder.Font.Size = 10;
            string sSpace = "";
            // Writes nWidth / 7 + 1 spaces at 10 pt, e.g. nWidth 70 gives 11 and 0 gives 1; a
            // negative nWidth writes none. The builder's font size stays at 10 afterwards.
            for (int n = 0; n <= nWidth / 7f; n++)
            {
                sSpace += " ";
            }
            builder.Write(sSpace);
            return sSpace;
        }

        //获取字体大小 根据宽度
        //说明： 西文字体平均宽度为中文文字宽度的1/2  单位宽度为cm=72px  72px printer=96 px viewer 
        static double ST_GetFontSize_Width_BJ(double dWidth, int nSongTiCount, int nSongTiChCount)
        {
            double nFontSize = 12;
            // Size in points per character: width * 0.75 / total characters, both counts weighing
            // the same. Callers already scale pixels by 72/96, so a 200 px box is 150 here; 150 *
            // 0.75 / 10 chars = 11.25, snapped below to 12 and returned as 13.5.
            nFontSize = dWidth * 72f / 96f / (nSongTiCount + nSongTiChCount);  //换行计算字体大小
                //计算字体大小 判断是否与word字体库接近
                double[] arr = { 6.5, 7.5, 8, 9, 10, 10.5, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26 };
                // Takes the first table size not below the estimate and adds 1.5; an estimate
                // above 26 is returned unsnapped. With zero characters the division yields
                // Infinity, or NaN for a zero width, and passes through unchanged.
                for (int i = 0; i < arr.Length; i++)
                {
                    if (nFontSize <= arr[i])
                    {
                        nFontSize = arr[i] + 1.5;
                        break;
                    }
                }
            System.GC.Collect();
            return nFontSize;
        }

        //获取字体Width
        static double GetMaxFont_BJ(double dWidth, int nHeight, string strText)
        {
            //计算字体大小
            string tmpText = Regex.Replace(strText, "[^!-~]+", "");
            // The regex removes everything outside printable ASCII '!' to '~', so tmpText holds
            // Latin characters and the difference counts CJK characters plus spaces.
            return ST_GetFontSize_Width_BJ(dWidth, strText.Length - tmpText.Length, tmpText.Length);
        }

        //批量
        //获取字体大小 根据宽度  说明： 西文字体平均宽度为中文文字宽度的1/2  单位宽度为cm=72px  72px printer=96 px viewer 
        static double ST_GetFontSize_Width_PB(double dWidth, int nSongTiCount, int nSongTiChCount)
        {
            double nFontSize = 12;
            // Same computation as ST_GetFontSize_Width_BJ; a change to one does not reach the
            // other.
            nFontSize = dWidth * 72f / 96f / (nSongTiCount + nSongTiChCount);  //换行计算字体大小
                //计算字体大小 判断是否与word字体库接近
                double[] arr = { 6.5, 7.5, 8, 9, 10, 10.5, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26 };
                for (int i = 0; i < arr.Length; i++)
                {
                    if (nFontSize <= arr[i])
                    {
                        nFontSize = arr[i] + 1.5;
                        break;
                    }
                }
            System.GC.Collect();
            return nFontSize;
        }

        //获取字体Width
        static double GetMaxFont_PB(double dWidth, int nHeight, string strText)
        {
            //计算字体大小
            string tmpText = Regex.Replace(strText, "[^!-~]+", "");
            return ST_GetFontSize_Width_PB(dWidth, strText.Length - tmpText.Length, tmpText.Length);
        }

        //批量
        //生成shape_形狀
        public static Shape ShapeMore_PB(Document mdoc, string wmText, double left, double top, int iWidth, int iHeight, double iFont)
        {
            // Internal margins are zeroed so the text starts at the box edge; WrapType.None floats
            // the box at Left/Top in points and Stroked = false hides its border.
            Shape sp = new Shape(mdoc, ShapeType.TextBox);
            sp.TextBox.InternalMarginLeft = 0;
            sp.TextBox.InternalMarginRight = 0;
            sp.TextBox.InternalMarginTop = 0;
            sp.TextBox.InternalMarginBottom = 0;

            sp.Width = iWidth;
            sp.Height = iHeight;
            sp.Left = left;
            sp.Top = top;
            sp.WrapType = WrapType.None;
            sp.Stroked = false;

            Paragraph p = new Paragraph(mdoc);
            sp.AppendChild(p);

            Run r = new Run(mdoc);
            r.Font.NameFarEast = "宋体";
            r.Font.NameAscii = "宋体";
            r.Font.NameOther = "宋体";
            r.Font.Name = "宋体";
            r.Font.Size = iFont;
            r.Text = wmText;
            p.AppendChild(r);

            return sp;
        }
        #endregion

        static void Main(string[] args)
        {
            #region aspose.word生成ocr文字顺序文件
            //程序中所有的文件需要放到execute目录下，不能在src目录中，否则关联不到

            //获取aspose.word证书
            string lpath = Path.Combine(new string[] { AppDomain.CurrentDomain.BaseDirectory, "libcurl.dll" }); ;
            // Both the Words and the PDF licence load from the same file next to the executable,
            // before any command runs.
            License license = new Aspose.Words.License();
            license.SetLicense(lpath);
            Aspose.Pdf.License licensePDF = new Aspose.Pdf.License();
            licensePDF.SetLicense(lpath);

            SetWrite(args);
        }
        public static void SetWrite(string[] args)
        {
            if (args.Length > 0)
            {
                string Command = args[0];
                //生成PB
                if (Command == "TextPB")
                {
                    string FileName = args[1];

                    Document doc = new Document();
                    DocumentBuilder builder = new DocumentBuilder(doc);
                    builder.Font.Color = Color.Black;
                    PageSetup p = builder.PageSetup;

                    double iA4_W = 794;//A4像素宽
                    double iA3_W = 1123;//A3像素宽
                    double iA2_W = 1633;//A2像素宽


                    // args[2] is the page width in pixels: up to 794 gives A4, up to 1123 A3,
                    // anything wider Ledger. The 1123–1633 branch leaves top and bottom margins at
                    // their defaults, which moves every shape down compared with the other sizes.
                    if (double.Parse(args[2]) <= iA4_W)
                    {
                        p.PaperSize = Aspose.Words.PaperSize.A4;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;
                        p.TopMargin = 0;//设置顶部距离
                        p.BottomMargin = 0;//设置底部距离
                    }
                    else if (double.Parse(args[2]) > iA4_W && double.Parse(args[2]) <= iA3_W)
                    {
                        p.PaperSize = Aspose.Words.PaperSize.A3;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;
                        p.TopMargin = 0;//设置顶部距离
                        p.BottomMargin = 0;//设置底部距离
                    }
                    else if (double.Parse(args[2]) > iA3_W && double.Parse(args[2]) <= iA2_W)
                    {
                        p.PaperSize = Aspose.Words.PaperSize.Ledger;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;
                    }
                    else
                    {
                        p.PaperSize = Aspose.Words.PaperSize.Ledger;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;
                        p.TopMargin = 0;//设置顶部距离
                        p.BottomMargin = 0;//设置底部距离
                    }




                    builder.Font.NameFarEast = "宋体";
                    builder.Font.NameAscii = "宋体";
                    builder.Font.NameOther = "宋体";
                    builder.Font.Name = "宋体";


                    // Arguments after index 3 come in groups of five: Base64 text, left, top,
                    // right, bottom in 96 dpi pixels; args[3] is never read. A trailing incomplete
                    // group throws when indexed.
                    for (int n = 4; n < args.Length; n = n + 5)
                    {
                        string strText = args[n];
                        strText = DecodeBase64(strText);
                        // Integer pixel-to-point conversion truncates: 100 px gives 75, 101 px
                        // also gives 75.
                        int X = int.Parse(args[n + 1]) * 72 / 96;
                        int Y = int.Parse(args[n + 2]) * 72 / 96;
                        int Right = int.Parse(args[n + 3]);
                        int Bottom = int.Parse(args[n + 4]);

                        int nWidth = (Right - int.Parse(args[n + 1])) * 72 / 96;
                        int nHeight = (Bottom - int.Parse(args[n + 2])) * 72 / 96;
                        // Width and height are made positive so swapped corners still size the
                        // box, but X and Y still come from the given left and top.
                        if (nWidth < 0)
                        {
                            nWidth = nWidth * -1;
                        }
                        if (nHeight < 0)
                        {
                            nHeight = nHeight * -1;
                        }
                        double nMaxFont = GetMaxFont_PB(nWidth, nHeight, strText);
                        Shape sp = ShapeMore_PB(doc, strText, X, Y, nWidth, nHeight, nMaxFont);
                        builder.InsertNode(sp);
                    }
                    // The prefix goes after the last backslash only; a name with no backslash or
                    // with '/' separators is saved without it.
                    int i = FileName.LastIndexOf('\\');
                    if (i != -1)
                    {
                        FileName = FileName.Insert(i + 1, "PB_");
                    }
                    doc.Save(FileName);
                }
                if (Command == "AddWord")
                {

                    string FileName = args[1];
                    string Stem = args[2];
                    // Both bounds get +1, so args 0 and 5 merge numbers 1 through 5.
                    int nMin = int.Parse(args[3]) + 1;
                    int nMax = int.Parse(args[4]) + 1;
                    string Type = args[5];
                    string CurFileFull = "";
                    //合并PB
                    Document doc = null;
                    for (int n = nMin; n < nMax; n++)
                    {
                        // Numbers are zero-padded to three digits before the number is appended,
                        // e.g. Stem "C:\out\p", n = 7 gives "C:\out\PB_p007" + Type; padding
                        // covers 1 to 999 only.
                        if (n < 10)
                        {
                            CurFileFull = Stem + "00";
                        }
                        else if (n > 9 && n < 100)
                        {
                            CurFileFull = Stem + "0";
                        }
                        else if (n > 99 && n < 1000)
                        {
                            CurFileFull = Stem;
                        }
                        int i = CurFileFull.LastIndexOf('\\');
                        if (i != -1)
                        {
                            CurFileFull = CurFileFull.Insert(i + 1, "PB_");
                        }
                        CurFileFull = CurFileFull + n.ToString() + Type;
                        // Missing files are skipped; the first file found becomes the base
                        // document, so its page setup leads, and KeepSourceFormatting keeps each
                        // appended file's own styles.
                        if (File.Exists(CurFileFull))
                        {
                            if (doc == null)
                            {
                                doc = new Document(CurFileFull);
                            }
                            else
                            {
                                Document docIn = new Document(CurFileFull);
                                doc.AppendDocument(docIn, ImportFormatMode.KeepSourceFormatting);
                            }
                        }
                    }
                    // When no file matched, an empty document is still saved so the output file
                    // always exists.
                    if (doc == null)
                    {
                        doc = new Document();
                    }
                    if (doc != null)
                    {
                        // FileName is taken without an extension; AddWord writes the PB merge to
                        // "_1.docx" and the BJ merge to "_2.docx".
                        doc.Save(FileName + "_1.docx");
                    }
                    //合并报建
                    Document doc1 = null;
                    for (int n = nMin; n < nMax; n++)
                    {
                        if (n < 10)
                        {
                            CurFileFull = Stem + "00";
                        }
                        else if (n > 9 && n < 100)
                        {
                            CurFileFull = Stem + "0";
                        }
                        else if (n > 99 && n < 1000)
                        {
                            CurFileFull = Stem;
                        }
                        int i = CurFileFull.LastIndexOf('\\');
                        if (i != -1)
                        {
                            CurFileFull = CurFileFull.Insert(i + 1, "BJ_");
                        }
                        CurFileFull = CurFileFull + n.ToString() + Type;
                        if (File.Exists(CurFileFull))
                        {
                            if (doc1 == null)
                            {
                                doc1 = new Document(CurFileFull);
                            }
                            else
                            {
                                Document docIn = new Document(CurFileFull);
                                doc1.AppendDocument(docIn, ImportFormatMode.KeepSourceFormatting);
                            }
                        }
                    }
                    if (doc1 == null)
                    {
                        doc1 = new Document();
                    }
                    if (doc1 != null)
                    {
                        doc1.Save(FileName + "_2.docx");
                    }
                }
                //合并PB
                else if (Command == "AddWordPB")
                {
                    string FileName = args[1];
                    string Stem = args[2];
                    int nMin = int.Parse(args[3]) + 1;
                    int nMax = int.Parse(args[4]) + 1;
                    string Type = args[5];
                    string CurFileFull = "";
                    Document doc = null;
                    for (int n = nMin; n < nMax; n++)
                    {
                        if (n < 10)
                        {
                            CurFileFull = Stem + "00";
                        }
                        else if (n > 9 && n < 100)
                        {
                            CurFileFull = Stem + "0";
                        }
                        else if (n > 99 && n < 1000)
                        {
                            CurFileFull = Stem;
                        }
                        int i = CurFileFull.LastIndexOf('\\');
                        if (i != -1)
                        {
                            CurFileFull = CurFileFull.Insert(i + 1, "PB_");
                        }
                        CurFileFull = CurFileFull + n.ToString() + Type;
                        if (File.Exists(CurFileFull))
                        {
                            if (doc == null)
                            {
                                doc = new Document(CurFileFull);
                            }
                            else
                            {
                                Document docIn = new Document(CurFileFull);
                                doc.AppendDocument(docIn, ImportFormatMode.KeepSourceFormatting);
                            }
                        }
                    }
                    if (doc == null)
                    {
                        doc = new Document();
                    }
                    if (doc != null)
                    {
                        doc.Save(FileName);
                    }
                }
                //合并报建
                else if (Command == "AddWordBJ")
                {

                    string FileName = args[1];
                    string Stem = args[2];
                    int nMin = int.Parse(args[3]) + 1;
                    int nMax = int.Parse(args[4]) + 1;
                    string Type = args[5];
                    string CurFileFull = "";
                    Document doc = null;
                    for (int n = nMin; n < nMax; n++)
                    {
                        if (n < 10)
                        {
                            CurFileFull = Stem + "00";
                        }
                        else if (n > 9 && n < 100)
                        {
                            CurFileFull = Stem + "0";
                        }
                        else if (n > 99 && n < 1000)
                        {
                            CurFileFull = Stem;
                        }
                        int i = CurFileFull.LastIndexOf('\\');
                        if (i != -1)
                        {
                            CurFileFull = CurFileFull.Insert(i + 1, "BJ_");
                        }
                        CurFileFull = CurFileFull + n.ToString() + Type;
                        if (File.Exists(CurFileFull))
                        {
                            if (doc == null)
                            {
                                doc = new Document(CurFileFull);
                            }
                            else
                            {
                                Document docIn = new Document(CurFileFull);
                                doc.AppendDocument(docIn, ImportFormatMode.KeepSourceFormatting);
                            }
                        }
                    }
                    if (doc == null)
                    {
                        doc = new Document();
                    }
                    if (doc != null)
                    {
                        doc.Save(FileName);
                    }
                }
                //生成报建
                else if (Command == "TextBJ")
                {
                    string FileName = args[1];

                    Document doc = new Document();
                    DocumentBuilder builder = new DocumentBuilder(doc);
                    builder.Font.Color = Color.Black;
                    PageSetup p = builder.PageSetup;

                    double iA4_W = 794;//A4像素宽
                    double iA3_W = 1123;//A3像素宽
                    double iA2_W = 1633;//A2像素宽


                    if (double.Parse(args[2]) <= iA4_W)
                    {
                        p.PaperSize = Aspose.Words.PaperSize.A4;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;
                        p.TopMargin = 0;//设置顶部距离
                        p.BottomMargin = 0;//设置底部距离
                    }
                    else if (double.Parse(args[2]) > iA4_W && double.Parse(args[2]) <= iA3_W)
                    {
                        p.PaperSize = Aspose.Words.PaperSize.A3;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;
                        p.TopMargin = 0;//设置顶部距离
                        p.BottomMargin = 0;//设置底部距离
                    }
                    else if (double.Parse(args[2]) > iA3_W && double.Parse(args[2]) <= iA2_W)
                    {
                        p.PaperSize = Aspose.Words.PaperSize.Ledger;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;

                    }
                    else
                    {
                        p.PaperSize = Aspose.Words.PaperSize.Ledger;
                        p.LeftMargin = 0;//适当调整，去除文字前部的空格
                        p.RightMargin = 0;
                        p.TopMargin = 0;//设置顶部距离
                        p.BottomMargin = 0;//设置底部距离
                    }




                    builder.Font.NameFarEast = "宋体";
                    builder.Font.NameAscii = "宋体";
                    builder.Font.NameOther = "宋体";
                    builder.Font.Name = "宋体";

                    // Stretches every character to 110 % width, which changes how far the padding
                    // spaces and text reach across the page.
                    builder.Font.Scaling = 110;


                    int X1 = 0, Y1 = 0, Right1 = 0, Bottom1 = 0;
                    int iAddSpace = 24;//一行高度

                    for (int n = 4; n < args.Length; n = n + 5)
                    {
                        string strText = args[n];
                        strText = DecodeBase64(strText);

                        if (n == 4)
                        {
                            X1 = int.Parse(args[n + 1]);
                            Y1 = int.Parse(args[n + 2]);
                            Right1 = int.Parse(args[n + 3]);
                            Bottom1 = int.Parse(args[n + 4]);
                            if (Y1 != 0)
                            {
                                // The first box gets Y1 / 24 + 1 breaks above it, e.g. Y1 = 50
                                // gives 3; with Y1 = 0 none are written.
                                for (int nLine = 0; nLine <= (Y1 / iAddSpace); nLine++)
                                {
                                    builder.Write("\r\n");
                                }
                            }
                            GetSpace_BJ(X1, builder);

                            // Width in points, scaled again inside the font calculation; nHeight
                            // is passed but not used there.
                            double nWidth = (double.Parse(args[n + 3]) - double.Parse(args[n + 1])) * 72f / 96f;
                            int nHeight = (int.Parse(args[n + 4]) - int.Parse(args[n + 2])) * 72 / 96;
                            double nMaxFont = GetMaxFont_BJ(nWidth, nHeight, strText);
                            // Set the size only after GetSpace_BJ, which leaves the builder at 10
                            // pt; setting it earlier would write the text at 10 pt.
                            builder.Font.Size = nMaxFont;
                            builder.ParagraphFormat.LineSpacingRule = LineSpacingRule.Multiple;
                            // With the Multiple rule Aspose counts 12 as one line, so 14.4 is 1.2
                            // lines.
                            builder.ParagraphFormat.LineSpacing = 14.4;
                            builder.Write(strText);
                        }
                        else
                        {
                            int X = int.Parse(args[n + 1]);
                            int Y = int.Parse(args[n + 2]);
                            int Right = int.Parse(args[n + 3]);
                            int Bottom = int.Parse(args[n + 4]);

                            int TongJi = 4;//统计范围

                            // A box joins the current line when its bottom is within 3 px of the
                            // running bottom or its top is within 3 px of the line's first top;
                            // the strict < and > against TongJi = 4 make a 4 px difference count
                            // as a new line.
                            if ((Bottom > Bottom1 - TongJi && Bottom < Bottom1 + TongJi) || (Y > Y1 - TongJi && Y < Y1 + TongJi))
                            {

                                // Gap spaces come from the horizontal distance to the previous
                                // box's right edge, so boxes must arrive left to right within a
                                // line and top to bottom overall; the layout is sequential text,
                                // not positioned.
                                GetSpace_BJ(X - Right1, builder);

                                double nWidth = (double.Parse(args[n + 3]) - double.Parse(args[n + 1])) * 72f / 96f;
                                int nHeight = (int.Parse(args[n + 4]) - int.Parse(args[n + 2])) * 72 / 96;
                                double nMaxFont = GetMaxFont_BJ(nWidth, nHeight, strText);
                                builder.Font.Size = nMaxFont;
                                builder.ParagraphFormat.LineSpacingRule = LineSpacingRule.Multiple;
                                builder.ParagraphFormat.LineSpacing = 14.4;
                                builder.Write(strText);
                                Right1 = Right;
                                // Averaging moves the line's reference bottom toward each joined
                                // box, e.g. (100 + 104) / 2 = 102, so a slowly drifting row of
                                // boxes stays on one line; Y1 is not updated here and keeps the
                                // line's first top.
                                Bottom1 = (Bottom1 + Bottom) / 2;
                            }
                            else
                            {

                                // Writes (Y - Bottom1) / 24 + 1 line breaks, e.g. Y = 150, Bottom1
                                // = 100 gives 3; when Y is 24 or more above Bottom1 the integer
                                // quotient is negative, no break is written and the text stays on
                                // the current line.
                                for (int nLine = 0; nLine <= ((Y - Bottom1) / iAddSpace); nLine++)
                                {
                                    builder.Write("\r\n");
                                }
                                X1 = X;
                                Y1 = Y;
                                Right1 = Right;
                                Bottom1 = Bottom;
                                GetSpace_BJ(X, builder);

                                double nWidth = (double.Parse(args[n + 3]) - double.Parse(args[n + 1])) * 72f / 96f;
                                int nHeight = (int.Parse(args[n + 4]) - int.Parse(args[n + 2])) * 72 / 96;
                                double nMaxFont = GetMaxFont_BJ(nWidth, nHeight, strText);
                                builder.Font.Size = nMaxFont;
                                builder.ParagraphFormat.LineSpacingRule = LineSpacingRule.Multiple;
                                builder.ParagraphFormat.LineSpacing = 14.4;
                                builder.Write(strText);
                            }
                        }
                    }
                    int i = FileName.LastIndexOf('\\');
                    if (i != -1)
                    {
                        FileName = FileName.Insert(i + 1, "BJ_");
                    }
                    doc.Save(FileName);
                }
                //PDF输出软件
                else if (Command == "pdfOutSave")
                {
                    string filepath = args[1];
                    string freefilepath = args[2];
                    string strPassword = args[3];
                    FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
                    Aspose.Pdf.Facades.PdfFileInfo pdffile = new Aspose.Pdf.Facades.PdfFileInfo();
                    pdffile.BindPdf(fs);
                    // An encrypted file is opened with the given password unless the password
                    // equals the literal; otherwise, and for any unencrypted file, it is opened
                    // without one.
                    if (pdffile.IsEncrypted && strPassword != "BELVIREL")
                    {
                        try
                        {
                            Aspose.Pdf.Document doc = new Aspose.Pdf.Document(fs, strPassword);
                            doc.Save(freefilepath);
                            doc.FreeMemory();
                            doc.Dispose();
                        }
                        catch (Exception)
                        {
                            Aspose.Pdf.Document emptydoc = new Aspose.Pdf.Document();
                            // On failure an empty PDF is written with every "pdf" in the path
                            // replaced by "ini", directory names included, e.g. "C:\pdfs\a.pdf"
                            // becomes "C:\inis\a.ini"; callers detect failure by that file.
                            freefilepath = freefilepath.Replace("pdf", "ini");
                            emptydoc.Save(freefilepath);
                        }
                    }
                    else
                    {
                        try
                        {
                            Aspose.Pdf.Document doc = new Aspose.Pdf.Document(fs);
                            doc.Save(freefilepath);
                            doc.FreeMemory();
                            doc.Dispose();
                        }
                        catch (Exception)
                        {
                            Aspose.Pdf.Document emptydoc = new Aspose.Pdf.Document();
                            freefilepath = freefilepath.Replace("pdf", "ini");
                            emptydoc.Save(freefilepath);
                        }
                    }
                }
                else if (Command == "TextPB_ini")
                {
                    StreamReader sr = new StreamReader(args[1], System.Text.Encoding.Default);
                    string line = "";

                    // 从文件读取行，直到文件的末尾 
                    string strText = "";
                    // Only the last non-empty line of the file is kept; earlier lines are
                    // overwritten.
                    while (line != null)
                    {
                        line = sr.ReadLine();
                        if (line != null && !line.Equals(""))
                            strText = line;

                    }
                    sr.Close();
                    //切割
                    char[] sp = { ' ' };
                    int nNum = 0;
                    int nSeg = 0;
                    int count = 0;
                    string longstr = "";
                    bool isNameSplit = false;
                    // One slot per space-separated token, minus one when token 1 holds a single
                    // quote, since a quoted name split into two tokens fills one slot; consecutive
                    // spaces give empty tokens that shift the five-field groups.
                    foreach (string s in strText.Split(sp))
                    {
                        if (nNum == 1 && s.Split('"').Length == 2)
                            isNameSplit = true;
                        nNum++;
                    }
                    if (isNameSplit)
                        nNum -= 1;
                    string[] arrIni = new string[nNum];
                    foreach (string s in strText.Split(sp))
                    {

                        // count sums the quotes seen. At 0 tokens go straight in; at 1 they join
                        // longstr with a space; at 2 the joined text, quotes removed, is stored
                        // and count moves past 2 so later tokens go straight in. Only one quoted
                        // group is joined, e.g. "C:\my dir\a.docx" becomes one entry.
                        count += s.Split('"').Length - 1;
                        if (count == 0 || count > 2)
                        {
                            arrIni[nSeg] = s;
                            nSeg++;
                        }
                        else
                        {
                            longstr += s;

                            if (count == 2)
                            {
                                arrIni[nSeg] = longstr.Replace("\"", "");
                                count++;
                                nSeg++;
                            }
                            else
                                longstr += " ";
                        }

                    }

                    // nSeg, not the array length, bounds the reader, so spare slots left by a
                    // longer quoted group are never read.
                    SetWrite_PB(arrIni, nSeg);

                }
                else if (Command == "TextBJ_ini")
                {
                    StreamReader sr = new StreamReader(args[1], System.Text.Encoding.Default);
                    string line = "";

                    // 从文件读取行，直到文件的末尾 
                    string strText = "";
                    while (line != null)
                    {
                        line = sr.ReadLine();
                        if (line != null && !line.Equals(""))
                            strText = line;

                    }
                    sr.Close();
                    //切割
                    char[] sp = { ' ' };

                    int nNum = 0;
                    int nSeg = 0;
                    int count = 0;
                    string longstr = "";
                    bool isNameSplit = false;
                    foreach (string s in strText.Split(sp))
                    {
                        if (nNum == 1 && s.Split('"').Length == 2)
                            isNameSplit = true;
                        nNum++;
                    }
                    if (isNameSplit)
                        nNum -= 1;
                    string[] arrIni = new string[nNum];
                    foreach (string s in strText.Split(sp))
                    {

                        count += s.Split('"').Length - 1;
                        if (count == 0 || count > 2)
                        {
                            arrIni[nSeg] = s;
                            nSeg++;
                        }
                        else
                        {
                            longstr += s;

                            if (count == 2)
                            {
                                arrIni[nSeg] = longstr.Replace("\"", "");
                                count++;
                                nSeg++;
                            }
                            else
                                longstr += " ";
                        }

                    }
                    SetWrite_BJ(arrIni, nSeg);
                }

            }
        }
        /// <summary>
        /// Same layout as the TextPB command, reading only the first Length entries; entry 0 is
        /// ignored.
        /// </summary>
        public static void SetWrite_PB(string[] args, int Length)
        {
            string FileName = args[1];

            Document doc = new Document();
            DocumentBuilder builder = new DocumentBuilder(doc);
            builder.Font.Color = Color.Black;
            PageSetup p = builder.PageSetup;

            double iA4_W = 794;//A4像素宽
            double iA3_W = 1123;//A3像素宽
            double iA2_W = 1633;//A2像素宽


            if (double.Parse(args[2]) <= iA4_W)
            {
                p.PaperSize = Aspose.Words.PaperSize.A4;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;
                p.TopMargin = 0;//设置顶部距离
                p.BottomMargin = 0;//设置底部距离
            }
            else if (double.Parse(args[2]) > iA4_W && double.Parse(args[2]) <= iA3_W)
            {
                p.PaperSize = Aspose.Words.PaperSize.A3;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;
                p.TopMargin = 0;//设置顶部距离
                p.BottomMargin = 0;//设置底部距离
            }
            else if (double.Parse(args[2]) > iA3_W && double.Parse(args[2]) <= iA2_W)
            {
                p.PaperSize = Aspose.Words.PaperSize.Ledger;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;
            }
            else
            {
                p.PaperSize = Aspose.Words.PaperSize.Ledger;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;
                p.TopMargin = 0;//设置顶部距离
                p.BottomMargin = 0;//设置底部距离
            }




            builder.Font.NameFarEast = "宋体";
            builder.Font.NameAscii = "宋体";
            builder.Font.NameOther = "宋体";
            builder.Font.Name = "宋体";



            for (int n = 4; n < Length; n = n + 5)
            {
                string strText = args[n];
                strText = DecodeBase64(strText);
                int X = int.Parse(args[n + 1]) * 72 / 96;
                int Y = int.Parse(args[n + 2]) * 72 / 96;
                int Right = int.Parse(args[n + 3]);
                int Bottom = int.Parse(args[n + 4]);

                int nWidth = (Right - int.Parse(args[n + 1])) * 72 / 96;
                int nHeight = (Bottom - int.Parse(args[n + 2])) * 72 / 96;
                if (nWidth < 0)
                {
                    nWidth = nWidth * -1;
                }
                if (nHeight < 0)
                {
                    nHeight = nHeight * -1;
                }
                double nMaxFont = GetMaxFont_PB(nWidth, nHeight, strText);
                Shape sp = ShapeMore_PB(doc, strText, X, Y, nWidth, nHeight, nMaxFont);
                builder.InsertNode(sp);
            }
            int i = FileName.LastIndexOf('\\');
            if (i != -1)
            {
                FileName = FileName.Insert(i + 1, "PB_");
            }
            doc.Save(FileName);


        }
        /// <summary>
        /// Same flow layout as the TextBJ command, reading only the first Length entries; entry 0
        /// is ignored.
        /// </summary>
        public static void SetWrite_BJ(string[] args, int Length)
        {
            string FileName = args[1];

            Document doc = new Document();
            DocumentBuilder builder = new DocumentBuilder(doc);
            builder.Font.Color = Color.Black;
            PageSetup p = builder.PageSetup;

            double iA4_W = 794;//A4像素宽
            double iA3_W = 1123;//A3像素宽
            double iA2_W = 1633;//A2像素宽


            if (double.Parse(args[2]) <= iA4_W)
            {
                p.PaperSize = Aspose.Words.PaperSize.A4;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;
                p.TopMargin = 0;//设置顶部距离
                p.BottomMargin = 0;//设置底部距离
            }
            else if (double.Parse(args[2]) > iA4_W && double.Parse(args[2]) <= iA3_W)
            {
                p.PaperSize = Aspose.Words.PaperSize.A3;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;
                p.TopMargin = 0;//设置顶部距离
                p.BottomMargin = 0;//设置底部距离
            }
            else if (double.Parse(args[2]) > iA3_W && double.Parse(args[2]) <= iA2_W)
            {
                p.PaperSize = Aspose.Words.PaperSize.Ledger;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;

            }
            else
            {
                p.PaperSize = Aspose.Words.PaperSize.Ledger;
                p.LeftMargin = 0;//适当调整，去除文字前部的空格
                p.RightMargin = 0;
                p.TopMargin = 0;//设置顶部距离
                p.BottomMargin = 0;//设置底部距离
            }




            builder.Font.NameFarEast = "宋体";
            builder.Font.NameAscii = "宋体";
            builder.Font.NameOther = "宋体";
            builder.Font.Name = "宋体";

            builder.Font.Scaling = 110;


            int X1 = 0, Y1 = 0, Right1 = 0, Bottom1 = 0;
            int iAddSpace = 24;//一行高度

            for (int n = 4; n < Length; n = n + 5)
            {
                string strText = args[n];
                strText = DecodeBase64(strText);

                if (n == 4)
                {
                    X1 = int.Parse(args[n + 1]);
                    Y1 = int.Parse(args[n + 2]);
                    Right1 = int.Parse(args[n + 3]);
                    Bottom1 = int.Parse(args[n + 4]);
                    if (Y1 != 0)
                    {
                        for (int nLine = 0; nLine <= (Y1 / iAddSpace); nLine++)
                        {
                            builder.Write("\r\n");
                        }
                    }
                    GetSpace_BJ(X1, builder);

                    double nWidth = (double.Parse(args[n + 3]) - double.Parse(args[n + 1])) * 72f / 96f;
                    int nHeight = (int.Parse(args[n + 4]) - int.Parse(args[n + 2])) * 72 / 96;
                    double nMaxFont = GetMaxFont_BJ(nWidth, nHeight, strText);
                    builder.Font.Size = nMaxFont;
                    builder.ParagraphFormat.LineSpacingRule = LineSpacingRule.Multiple;
                    builder.ParagraphFormat.LineSpacing = 14.4;
                    builder.Write(strText);
                }
                else
                {
                    int X = int.Parse(args[n + 1]);
                    int Y = int.Parse(args[n + 2]);
                    int Right = int.Parse(args[n + 3]);
                    int Bottom = int.Parse(args[n + 4]);

                    int TongJi = 4;//统计范围

                    if ((Bottom > Bottom1 - TongJi && Bottom < Bottom1 + TongJi) || (Y > Y1 - TongJi && Y < Y1 + TongJi))
                    {

                        GetSpace_BJ(X - Right1, builder);

                        double nWidth = (double.Parse(args[n + 3]) - double.Parse(args[n + 1])) * 72f / 96f;
                        int nHeight = (int.Parse(args[n + 4]) - int.Parse(args[n + 2])) * 72 / 96;
                        double nMaxFont = GetMaxFont_BJ(nWidth, nHeight, strText);
                        builder.Font.Size = nMaxFont;
                        builder.ParagraphFormat.LineSpacingRule = LineSpacingRule.Multiple;
                        builder.ParagraphFormat.LineSpacing = 14.4;
                        builder.Write(strText);
                        Right1 = Right;
                        Bottom1 = (Bottom1 + Bottom) / 2;
                    }
                    else
                    {

                        for (int nLine = 0; nLine <= ((Y - Bottom1) / iAddSpace); nLine++)
                        {
                            builder.Write("\r\n");
                        }
                        X1 = X;
                        Y1 = Y;
                        Right1 = Right;
                        Bottom1 = Bottom;
                        GetSpace_BJ(X, builder);

                        double nWidth = (double.Parse(args[n + 3]) - double.Parse(args[n + 1])) * 72f / 96f;
                        int nHeight = (int.Parse(args[n + 4]) - int.Parse(args[n + 2])) * 72 / 96;
                        double nMaxFont = GetMaxFont_BJ(nWidth, nHeight, strText);
                        builder.Font.Size = nMaxFont;
                        builder.ParagraphFormat.LineSpacingRule = LineSpacingRule.Multiple;
                        builder.ParagraphFormat.LineSpacing = 14.4;
                        builder.Write(strText);
                    }
                }
            }
            int i = FileName.LastIndexOf('\\');
            if (i != -1)
            {
                FileName = FileName.Insert(i + 1, "BJ_");
            }
            doc.Save(FileName);
        }
        public static void Main0(string[] args)
        {
            Document doc = new Document("123.doc");
        }
        #endregion
    }
}
