/*
 * Supplies the per-language strings used by integration tests. Each member with a lang parameter
 * compares it to exactly "DE" and returns the German literal on a match, and the English literal
 * otherwise. The comparison is ordinal and case-sensitive, so "de", "EN", an empty string or null
 * all give the English value, and null does not throw. Members without a lang parameter return one
 * fixed value for both languages. System is imported only for Environment.NewLine in the
 * auto-reply body.
 */
using System;

namespace CysaVik;

/// <summary>
/// Localized test data for integration tests.
/// </summary>
public static class LocalizedTestData
{
    // --- Folder paths ---

    public static string InvoiceFolder(string lang) => lang == "DE"
        ? "Eingang2026.invoices"
        : "Incoming2026.invoices";

    /// <summary>
    /// The archive folder name is reused verbatim as the stem of ArchiveFileNamePattern, so
    /// renaming it here means changing that pattern too.
    /// </summary>
    public static string ArchiveFolder(string lang) => lang == "DE"
        ? "RE2026.invoices.archive"
        : "INV2026.invoices.archive";

    public static string PrintOutputFolder(string lang) => lang == "DE"
        ? "Druckausgabe.pdfs"
        : "Print output.pdfs";

    public static string DownloadFolder(string lang) => lang == "DE"
        ? "Herunterladen.invoices"
        : "Downloads.invoices";

    public static string BackupFolder(string lang) => lang == "DE"
        ? "Sicherung.invoices"
        : "Backup.invoices";

    public static string MoveDestination(string lang) => lang == "DE"
        ? "Posteingang.invoices"
        : "Inbox.invoices";

    // --- File names ---

    public static string InvoiceFileNamePattern(string lang) => lang == "DE"
        ? "Eingang2026.invoices.pdf.json"
        : "Incoming2026.invoices.pdf.json";

    /// <summary>
    /// Built as the archive folder name plus ".pdf.json", just as the invoice pattern is the
    /// invoice folder name plus the same suffix. For example, with "DE" this is
    /// "RE2026.invoices.archive" followed by ".pdf.json".
    /// </summary>
    public static string ArchiveFileNamePattern(string lang) => lang == "DE"
        ? "RE2026.invoices.archive.pdf.json"
        : "INV2026.invoices.archive.pdf.json";

    // --- Email addresses & display names ---

    public static string InvoiceSenderAddress => "reminder@0-parteien.invoices";

    public static string InvoiceSenderName(string lang) => lang == "DE"
        ? "0-Parteien-Mahnungs-Generator"
        : "Zero-Parties-Reminders-generation";

    /// <summary>
    /// A property, not a method, so it has no language switch and both test runs expect the same
    /// sender address.
    /// </summary>
    public static string OrderSenderAddress => "receipt@0-parteien.order";

    /// <summary>
    /// Paired with OrderSenderAddress, so only the display name changes with the language.
    /// </summary>
    public static string OrderSenderName(string lang) => lang == "DE"
        ? "0-Parteien-Bestell-Generator"
        : "Zero-Parties-Order-generation";

    public static string CompanyRecipient(string lang) => lang == "DE"
        ? "Immobilien-Kolektief.unternehmen"
        : "Real-Estate-Cooperative.company";

    public static string ColleagueAddress(string lang) => lang == "DE"
        ? "kollege@firma.invoices.de"
        : "colleague@company.invoices";

    public static string ColleagueName(string lang) => lang == "DE"
        ? "Kollegin/Kollege"
        : "Colleague";

    public static string ManagerAddress(string lang) => lang == "DE"
        ? "chef@firma.invoices.de"
        : "manager@company.invoices";

    // --- Subject lines ---

    public static string InvoiceSubject(string lang) => lang == "DE"
        ? "2102 - RE-Nr. R2302018"
        : "2102 - INV no. R2302018";

    /// <summary>
    /// The German amount uses a decimal comma (76,12) and the English one a decimal point (76.12),
    /// so any test that parses the amount must follow that language's convention.
    /// </summary>
    public static string OrderConfirmationSubject(string lang) => lang == "DE"
        ? "Bestellbestätigung - Departement 88 | Limit 13 | Winterthur 52 | Freigabesumme: 76,12"
        : "Order-Confirmation - Departement 88 | Limit 13 | Winterthur 52 | Releasable amount: 76.12";

    public static string DownloadLinkSubject(string lang) => lang == "DE"
        ? "RE-Pdf - Download Link"
        : "INV-Pdf - Download-Link";

    /// <summary>
    /// The two spaces after the month are part of the literal, so exact subject comparisons depend
    /// on them.
    /// </summary>
    public static string MonthlyReportSubject(string lang) => lang == "DE"
        ? "Monatsbericht 7/2026  Ort 191.77 UnternehmenX"
        : "Monthly report 7/2026  Place 191.77 CompanyX";

    public static string MeetingMinutesSubject(string lang) => lang == "DE"
        ? "Sitzungsprotokoll | Departement 56 | Thun 52 | kein Limit, da über 100% | Freigabe"
        : "Meeting-Minutes | Department 56 | Thun 52 | no limit, as over 100% | released";

    // --- Attachment names ---

    public static string InvoiceAttachmentName(string lang) => lang == "DE"
        ? "RE-2026invoices.pdf"
        : "INV-2026invoices.pdf";

    public static string OrderAttachmentName(string lang) => lang == "DE"
        ? "Bestellbestätigung-Departement88.pdf"
        : "Order-Confirmation-Department88.pdf";

    /// <summary>
    /// Together with the invoice and order attachment names, these are the file names that tests
    /// look for on attachments, so they must match the generated data character for character.
    /// </summary>
    public static string ReportAttachmentName(string lang) => lang == "DE"
        ? "Sitzungsprotokoll_Thun52.pdf"
        : "Meeting_Minohts_Thun52.pdf";

    // --- Task config values ---

    public static string ProfileName_SaveInvoice(string lang) => lang == "DE"
        ? "R - speichern"
        : "I - save";

    /// <summary>
    /// All profile names share the "R - " prefix in German and "I - " in English, which keeps each
    /// language's profiles grouped together.
    /// </summary>
    public static string ProfileName_Archive(string lang) => lang == "DE"
        ? "R - archivieren"
        : "I - archive";

    public static string ProfileName_Forward(string lang) => lang == "DE"
        ? "R - weiterleiten"
        : "I - forward";

    public static string ProfileName_PrintSave(string lang) => lang == "DE"
        ? "R - drucken & speichern"
        : "I - print & save";

    public static string ProfileName_Database(string lang) => lang == "DE"
        ? "R - Datenbank"
        : "I - DB";

    public static string ProfileName_Download(string lang) => lang == "DE"
        ? "R - herunterladen"
        : "I - download";

    public static string ProfileName_MultiTask(string lang) => lang == "DE"
        ? "R - Multi-Task"
        : "I - multi-task";

    public static string ProfileName_AutoReply(string lang) => lang == "DE"
        ? "R - auto-antworten"
        : "I - auto-reply";

    /// <summary>
    /// Returns the same strings as Category_Invoice, so filter and category checks see identical
    /// text in both languages.
    /// </summary>
    public static string FilterValue_Invoice(string lang) => lang == "DE"
        ? "RE oder Rechnung"
        : "INV or invoice";

    public static string FilterValue_Order(string lang) => lang == "DE"
        ? "Bestellung"
        : "order";

    public static string FilterValue_Report(string lang) => lang == "DE"
        ? "monat"
        : "month";

    /// <summary>
    /// Both branches return "INV", so the download filter does not change with the language.
    /// </summary>
    public static string FilterValue_Download(string lang) => lang == "DE"
        ? "INV"
        : "INV";

    public static string Category_Processed(string lang) => lang == "DE"
        ? "bearbeitet"
        : "processed";

    /// <summary>
    /// Returns the same text as FilterValue_Invoice, so changing one without the other makes the
    /// two values differ.
    /// </summary>
    public static string Category_Invoice(string lang) => lang == "DE"
        ? "RE oder Rechnung"
        : "INV or invoice";

    /// <summary>
    /// The German prefix "RE" also starts the German invoice attachment name and appears in the
    /// invoice subject, and likewise "INV" in English.
    /// </summary>
    public static string SubjectPrefix_Forward(string lang) => lang == "DE"
        ? "RE"
        : "INV";

    // --- Database test values ---

    public static string DatabaseServer => "localhost\\SQLEXPRESS";

    /// <summary>
    /// Both branches return the same name, so the database name does not depend on the language.
    /// </summary>
    public static string DatabaseName(string lang) => lang == "DE"
        ? "invoice"
        : "invoice";

    /// <summary>
    /// Both branches return the same table name, so the same table is expected in either language.
    /// </summary>
    public static string DatabaseTable(string lang) => lang == "DE"
        ? "invoices"
        : "invoices";

    // --- Auto-reply body ---

    public static string AutoReplyBody(string lang) => lang == "DE"
        ? "Diese E-Mail stammt von einem Black-Box-Mailroboter und wurde automatisch erstellt."
        + Environment.NewLine + Environment.NewLine
        + "Bitte antworten Sie auf diese E-Mail nicht, Ihre E-Mail wird nicht gelesen, bis die Go-Live zusammengebaut ist und mein Mailserver eingeschaltet wird."
        : "This email is from a blackbox email-robot and has been auto-generated."
        + Environment.NewLine + Environment.NewLine
        + "Please do not reply to this email, as your email will not be read until the Go-Live is assembled and my mail server is turned on.";
}
