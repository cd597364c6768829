using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using DevExpress.Drawing.Printing;
using DevExpress.Office;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace CysaVik
{
	/// <summary>
	/// Applies <see cref="PrintSettings"/> to a RichEdit document: orientation, margins, and optionally paper size from the
	/// chosen <see cref="PrinterSettings"/> printer.
	/// </summary>
	public static class RichEditPrintPageSetup
	{
		/// <summary>
		/// Sets every section's page: <see cref="DocumentUnit.Point"/> unit, optional <see cref="Section.Page"/> paper kind or
		/// width/height from <paramref name="printerSettings"/> default paper (when <paramref name="syncPaperSizeToPrinter"/>),
		/// <paramref name="printSettings"/> landscape and margins in 1/100 inch → points.
		/// </summary>
		/// <param name="server">Hosting <see cref="RichEditDocumentServer"/>; nothing is done if null.</param>
		/// <param name="printerSettings">Printer whose default paper is mapped to <see cref="Section.Page"/> when syncing; may be null.</param>
		/// <param name="printSettings">Orientation and margins; skipped if null.</param>
		/// <param name="syncPaperSizeToPrinter">If true, paper comes from the printer; else only margins and orientation are changed.</param>
		public static void Apply(RichEditDocumentServer server, PrinterSettings printerSettings, PrintSettings printSettings, bool syncPaperSizeToPrinter)
		{
			// A null printerSettings is allowed, because paper syncing then falls back to a
			// regional default.
			if (server == null || printSettings == null)
				return;

			var doc = server.Document;
			// Use points for margins/paper so the 1/100 inch → points conversion below applies.
			doc.Unit = DocumentUnit.Point;

			DXPaperKind? paperKind = null;
			// Zero width marks "no custom size", which the fallback test below relies on.
			float customWidth = 0f, customHeight = 0f;

			if (syncPaperSizeToPrinter)
			{
				try
				{
					// Prefer named DXPaperKind; else fall back to custom width/height in 1/100 inch → points.
					PaperSize printerPaper = printerSettings?.DefaultPageSettings?.PaperSize;
					if (printerPaper != null)
					{
						int kindValue = (int)printerPaper.Kind;
						// The cast relies on PaperKind and DXPaperKind sharing numeric values, so
						// a kind is taken only if the same number is defined in DXPaperKind;
						// Custom is excluded because it carries no size of its own.
						if (printerPaper.Kind != PaperKind.Custom && Enum.IsDefined(typeof(DXPaperKind), kindValue))
							paperKind = (DXPaperKind)kindValue;
						else if (printerPaper.Width > 0 && printerPaper.Height > 0)
						{
							// Printer reports width/height in 1/100 inch → points (×72)
							customWidth = (printerPaper.Width / 100f) * 72f;
							// Example: A4 reported as 827 × 1169 hundredths of an inch becomes
							// about 595.4 × 841.7 points.
							customHeight = (printerPaper.Height / 100f) * 72f;
						}
					}
				}
				catch { }

				// Last resort: A4/Letter by regional metric — ensures every section gets some page size.
				if (paperKind == null && customWidth <= 0)
					paperKind = RegionInfo.CurrentRegion.IsMetric ? DXPaperKind.A4 : DXPaperKind.Letter;
			}

			// Apply to all sections (sameness; report workflows usually have a single section).
			foreach (Section section in doc.Sections)
			{
				// Page sizes and margins are set in points; settings in 1/100 inch are multiplied by 72.
				if (syncPaperSizeToPrinter)
				{
					// Custom width and height are always positive here, since the fallback assigns
					// a kind whenever no size was read.
					if (paperKind != null)
						section.Page.PaperKind = paperKind.Value;
					else
					{
						// Kind is set to Custom before width and height, so the explicit size is
						// what remains on the page.
						section.Page.PaperKind = DXPaperKind.Custom;
						section.Page.Width = customWidth;
						section.Page.Height = customHeight;
					}
				}

				// Orientation is applied after the paper size, so landscape is set on the final
				// page.
				section.Page.Landscape = printSettings.Landscape;
				// User margins are in 1/100 inch → points (×72) for RichEdit.
				section.Margins.Left = (printSettings.MarginLeft / 100f) * 72f;
				// Example: a margin of 100 (one inch) becomes 72 points.
				section.Margins.Right = (printSettings.MarginRight / 100f) * 72f;
				section.Margins.Top = (printSettings.MarginTop / 100f) * 72f;
				section.Margins.Bottom = (printSettings.MarginBottom / 100f) * 72f;
			}
		}
	}

	/// <summary>
	/// Small helpers for building dynamic SQL: safe quoting for identifiers and stable ordinal parameter names.
	/// </summary>
	public static class SQLIdentifier
	{
		/// <summary>Quotes a table or column name in brackets, doubling any closing bracket; returns empty string if null.</summary>
		public static string Escape(string identifier)
		{
			// A quoted name stays one name, whatever spaces, semicolons or SQL text it holds.
			return identifier == null ? string.Empty : "[" + identifier.Replace("]", "]]") + "]";
		}

		/// <summary>Produces numbered parameter names (prefix followed by 0, 1, …) in a list for parameterized queries in loops.</summary>
		public static List<string> CreateOrdinalParameterNames(int count, string prefix = "p")
		{
			// Passing a negative count makes the List constructor throw
			// ArgumentOutOfRangeException; a count of zero returns an empty list.
			var names = new List<string>(count);
			for (int i = 0; i < count; i++)
				names.Add(prefix + i.ToString(System.Globalization.CultureInfo.InvariantCulture));
			return names;
		}
	}
}
