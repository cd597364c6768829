using CysaVik;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs that write or read documents, run the way the program runs them: the Excel report
    /// of the runner, the e-invoice filter of a profile, and the
    /// save tasks that write PDFs (the mail as PDF with its attachments, attachments converted to
    /// PDF). Each test sees its own app-data folder.
    /// </summary>
    public class DocumentTests : AppDataTest
    {
        private static Profile MakeProfile(int id, Guid accountId, params TaskSettings[] tasks)
        {
            return TestSupport.MakeProfile(id, "DocumentTest " + id, accountId, "INBOX", tasks);
        }

        /// <summary>A mail of today (the report lists today's mails).</summary>
        private static (DiscoveredEmail Discovered, EmailMessage Mail) MakeMail(Guid accountId, string subject, params EmailAttachment[] attachments)
        {
            return TestSupport.MakeMail(accountId, subject, DateTime.Now.AddMinutes(-2), attachments);
        }

        private static byte[] MakeXlsx(params string[][] rows)
        {
            using (var workbook = new XSSFWorkbook())
            {
                ISheet sheet = workbook.CreateSheet("Tabelle1");
                for (int r = 0; r < rows.Length; r++)
                {
                    IRow row = sheet.CreateRow(r);
                    for (int c = 0; c < rows[r].Length; c++)
                        row.CreateCell(c).SetCellValue(rows[r][c]);
                }
                var stream = new MemoryStream();
                workbook.Write(stream, true);
                return stream.ToArray();
            }
        }

        private static byte[] MakePng()
        {
            using (var bitmap = new System.Drawing.Bitmap(40, 20))
            using (var stream = new MemoryStream())
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                    g.Clear(System.Drawing.Color.SteelBlue);
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>A one-page PDF showing the text in Helvetica.</summary>
        private static byte[] MakePdf(string text)
        {
            string content = "BT /F1 12 Tf 50 780 Td (" + text + ") Tj ET";
            string[] objects =
            {
                "<</Type/Catalog/Pages 2 0 R>>",
                "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 4 0 R>>>>/Contents 5 0 R>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>",
                "<</Length " + content.Length + ">>\nstream\n" + content + "\nendstream"
            };
            var pdf = new System.Text.StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<</Size ").Append(objects.Length + 1).Append("/Root 1 0 R>>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return System.Text.Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>A PDF with an empty page and the file embedded.</summary>
        private static byte[] MakePdfWithFile(string name, byte[] content)
        {
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                document.AddPage();
                document.AddEmbeddedFile(name, new MemoryStream(content));
                var stream = new MemoryStream();
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        [Fact]
        public void ExcelReportOfTheRunnerListsTheProcessedMail()
        {
            string target = Path.Combine(Folder, "Anhaenge");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var profile = MakeProfile(31, accountId, new TaskSettingsSaveAttachments { DestinationFolder = target });
            var (discovered, mail) = MakeMail(accountId, "Bericht Rechnung 4711",
                new EmailAttachment("rechnung-4711.txt", System.Text.Encoding.UTF8.GetBytes("Rechnung")) { ContentType = "text/plain" });
            EmailInfos infos = TestSupport.OpenEmailInfos();
            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail, infos);
            // As the runner records a processed mail (RequestManager.OnEmailProcessed).
            infos.AddOrUpdate(EmailInfoFactory.CreateFromProcessingResult(result, infos.GetNewId()));
            string reports = Path.Combine(Folder, "Berichte");

            ReportGenerator.Instance.GenerateReport(new ReportSettings
            {
                OutputTarget = ReportSettings.OutputTargets.StorageDirectory,
                Period = ReportGenerator.Periods.Today,
                StorageDirectory = reports,
                OpenReportAfterCreating = false
            });

            string xlsx = Directory.Exists(reports) ? Directory.GetFiles(reports, "*.xlsx").SingleOrDefault() : null;
            Assert.True(xlsx != null, "no report: " + string.Join(" | ", ErrorLog.Instance.Items.Select(e => e.ExceptionMessage)));
            using (var stream = File.OpenRead(xlsx))
            {
                var workbook = new XSSFWorkbook(stream);
                Assert.Equal(6, workbook.NumberOfSheets);
                ISheet success = workbook.GetSheetAt(1);
                IRow row = success.GetRow(1);
                Assert.Equal("DocumentTest 31", row.GetCell(0).StringCellValue);
                Assert.Equal("Bericht Rechnung 4711", row.GetCell(6).StringCellValue);
                Assert.Contains("rechnung-4711.txt", row.GetCell(7).StringCellValue);
                Assert.Null(success.GetRow(2));
            }
        }

        [Fact]
        public void EInvoiceFilterOfAProfileMatchesOnlyMailsWithAnInvoice()
        {
            const string ubl = "<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\">"
                + "<cbc:ID>RE-4711</cbc:ID><cbc:IssueDate>2026-03-01</cbc:IssueDate></Invoice>";
            const string cii = "<rsm:CrossIndustryInvoice xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100\" xmlns:ram=\"urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100\" xmlns:udt=\"urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100\">"
                + "<rsm:ExchangedDocument><ram:ID>RE-4712</ram:ID><ram:IssueDateTime><udt:DateTimeString format=\"102\">20260301</udt:DateTimeString></ram:IssueDateTime></rsm:ExchangedDocument></rsm:CrossIndustryInvoice>";
            var accountId = Guid.NewGuid();
            var profile = MakeProfile(32, accountId, new TaskSettingsSaveAttachments { DestinationFolder = Folder });
            profile.Filter.Criteria.Add(new FilterCriteria
            {
                Property = FilterProperty.EInvoiceType,
                Operator = FilterOperator.Contains,
                EInvoiceSettings = new FilterEInvoiceSettings { Type = FilterEInvoiceSettings.EInvoiceType.Any }
            });
            EmailAttachment Attachment(string name, byte[] content) => new EmailAttachment(name, content);
            byte[] Utf8(string text) => System.Text.Encoding.UTF8.GetBytes(text);

            var xRechnung = MakeMail(accountId, "XRechnung", Attachment("rechnung.xml", Utf8(ubl)));
            var zugferd = MakeMail(accountId, "ZUGFeRD", Attachment("rechnung.pdf", MakePdfWithFile("zugferd-invoice.xml", Utf8(cii))));
            var plainPdf = MakeMail(accountId, "Nur PDF", Attachment("brief.pdf", MakePdfWithFile("notiz.xml", Utf8("<notiz>Hallo</notiz>"))));
            var otherXml = MakeMail(accountId, "Nur XML", Attachment("bestellung.xml", Utf8("<Bestellung><ID>B-1</ID></Bestellung>")));

            Assert.True(TestSupport.Process(profile, xRechnung.Discovered, xRechnung.Mail).WasProcessedByAnyProfile);
            Assert.True(TestSupport.Process(profile, zugferd.Discovered, zugferd.Mail).WasProcessedByAnyProfile);
            Assert.False(TestSupport.Process(profile, plainPdf.Discovered, plainPdf.Mail).WasProcessedByAnyProfile);
            Assert.False(TestSupport.Process(profile, otherXml.Discovered, otherXml.Mail).WasProcessedByAnyProfile);
        }

        [Fact]
        public void SaveEmailTaskWritesThePdfWithTheAttachmentsAppendedAndEmbedded()
        {
            string target = Path.Combine(Folder, "Mails");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var settings = new TaskSettingsSaveEmail { DestinationFolder = target, FileNamePattern = "[Subject]", FileFormat = TaskSettingsSaveEmail.EmailFileFormat.PDF };
            settings.PdfOptions.AppendAttachmentsAsPages = true;
            settings.PdfOptions.EmbedAttachments = true;
            settings.PdfOptions.EmbedEmailAsEml = true;
            settings.PdfOptions.AddBookmarks = true;
            var profile = MakeProfile(33, accountId, settings);
            var (discovered, mail) = MakeMail(accountId, "Lieferschein 815",
                new EmailAttachment("lieferschein.pdf", MakePdf("Lieferschein815")) { ContentType = "application/pdf" },
                new EmailAttachment("scan.png", MakePng()) { ContentType = "image/png" });

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            var saved = result.ProfileResults.SelectMany(r => r.TaskResults).OfType<TaskDataSaveEmail>().Single();
            Assert.True(saved.ProcessStatus == TaskProcessStatus.Success, saved.ErrorMessage);
            string pdf = Directory.GetFiles(target, "*.pdf").Single();
            Assert.Contains("anbeidieRechnung", TestSupport.PdfText(pdf));
            Assert.Contains("Lieferschein815", TestSupport.PdfText(pdf));
            using (var document = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                // the mail, the PDF attachment, the image converted to a page
                Assert.Equal(3, document.NumberOfPages);
                Assert.True(document.Advanced.TryGetEmbeddedFiles(out var files));
                Assert.Equal(new[] { "Lieferschein 815.eml", "lieferschein.pdf", "scan.png" }, files.Select(f => f.Name).OrderBy(n => n));
                Assert.True(document.TryGetBookmarks(out var bookmarks));
                Assert.Equal(new[] { "Lieferschein 815", "lieferschein.pdf", "scan.png" }, bookmarks.Roots.Select(b => b.Title));
            }
        }

        [Fact]
        public void SaveEmailTaskEmbedsAnAttachedOutlookMessageAsEml()
        {
            string target = Path.Combine(Folder, "Mails");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var settings = new TaskSettingsSaveEmail { DestinationFolder = target, FileNamePattern = "[Subject]", FileFormat = TaskSettingsSaveEmail.EmailFileFormat.PDF };
            settings.PdfOptions.EmbedNestedEmailsAsEml = true;
            var profile = MakeProfile(35, accountId, settings);
            var nested = new Rebex.Mail.MailMessage(System.Text.Encoding.ASCII.GetBytes("From: a@example.org\r\nTo: b@example.org\r\nSubject: Angebot 42\r\n\r\nAnbei das Angebot.\r\n"));
            var msg = new MemoryStream();
            nested.Save(msg, Rebex.Mail.MailFormat.OutlookMsg);
            var (discovered, mail) = MakeMail(accountId, "Weitergeleitet",
                new EmailAttachment("Angebot.msg", msg.ToArray()) { ContentType = "application/vnd.ms-outlook" });

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            using (var document = UglyToad.PdfPig.PdfDocument.Open(Path.Combine(target, "Weitergeleitet.pdf")))
            {
                Assert.True(document.Advanced.TryGetEmbeddedFiles(out var files));
                var eml = files.Single(f => f.Name == "Angebot.eml");
                Assert.Equal("Angebot 42", MimeKit.MimeMessage.Load(new MemoryStream(eml.Bytes.ToArray())).Subject);
            }
        }

        [Fact]
        public void SaveAttachmentsTaskConvertsOfficeAttachmentsToPdf()
        {
            string target = Path.Combine(Folder, "Konvertiert");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var profile = MakeProfile(34, accountId, new TaskSettingsSaveAttachments
            {
                DestinationFolder = target,
                PdfConversionOptions = new PdfConversionOptions { ConvertExcelDocuments = true, ConvertRtfDocuments = true }
            });
            var (discovered, mail) = MakeMail(accountId, "Preisliste",
                new EmailAttachment("preisliste.xlsx", MakeXlsx(new[] { "Artikel", "Preis" }, new[] { "Schraube", "0,12" })),
                new EmailAttachment("anschreiben.rtf", System.Text.Encoding.ASCII.GetBytes(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Sehr geehrte Damen und Herren\par}")));

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Equal(new[] { "anschreiben.pdf", "preisliste.pdf" }, Directory.GetFiles(target).Select(Path.GetFileName).Where(n => !n.Contains(":")).OrderBy(n => n));
            Assert.Contains("Schraube", TestSupport.PdfText(Path.Combine(target, "preisliste.pdf")));
            Assert.Contains("SehrgeehrteDamen", TestSupport.PdfText(Path.Combine(target, "anschreiben.pdf")));
        }
    }
}
