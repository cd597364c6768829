/*
 * Turns a search string for the log view into a test over ILogSearchRecord. In regex mode, Parse
 * compiles the whole text as one case-insensitive pattern. Otherwise Tokenize splits the text into
 * tokens, and a recursive-descent chain (ParseOr → ParseAnd → ParseUnary → ParsePrimary) builds a
 * tree of And, Or, Not and Term nodes from them. Matches then checks each record against that tree
 * or regex. Blank input, or input that contains only operators, yields no root node, and such a
 * query matches every non-null record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace CysaVik;

/// <summary>
/// Sucheingabe für das Versand-Protokoll (§26 / G4). Im Standardmodus ist die
/// Eingabe eine Bedingungsliste nach der Konvention etablierter Tools
/// (SearchLogfiles, Google): durch Leerzeichen getrennte Bedingungen werden
/// UND-verknüpft, "|" verknüpft ODER, "(...)" gruppiert, "-" schließt aus,
/// "feld:wert" grenzt auf eine Spalte ein, "*" ist Platzhalter. Ein Text ohne
/// Operatoren verhält sich exakt wie eine einfache Teiltextsuche.
/// Im Regex-Modus trägt der Ausdruck die volle Eingabe.
/// </summary>
public sealed class LogSearchQuery
{
    private enum TokenKind
    {
        Term = 0,
        Or = 1,
        And = 2,
        Not = 3,
        GroupOpen = 4,
        GroupClose = 5
    }

    /// <summary>
    /// Nodes are immutable once built; Matches checks the whole subtree against one record.
    /// </summary>
    private abstract class Node
    {
        public abstract bool Matches(ILogSearchRecord record);
    }

    /// <summary>Feld-unabhängige UND-Verknüpfung (impliziter Operator).</summary>
    private sealed class AndNode : Node
    {
        private readonly Node left;
        private readonly Node right;

        private AndNode(Node left, Node right)
        {
            this.left = left;
            this.right = right;
        }

        /// <summary>
        /// Returning the other side when one side is null lets the parser drop empty terms and
        /// stray operators without creating null children. If both sides are null, the result is
        /// null, and the caller treats that as no condition.
        /// </summary>
        public static Node Create(Node left, Node right)
        {
            if (left == null) return right;
            if (right == null) return left;
            return new AndNode(left, right);
        }

        public override bool Matches(ILogSearchRecord record)
        {
            // Short-circuits, so the right subtree is only checked when the left one matched.
            return left.Matches(record) && right.Matches(record);
        }
    }

    /// <summary>Feld-unabhängige ODER-Verknüpfung ("|").</summary>
    private sealed class OrNode : Node
    {
        private readonly Node left;
        private readonly Node right;

        private OrNode(Node left, Node right)
        {
            this.left = left;
            this.right = right;
        }

        public static Node Create(Node left, Node right)
        {
            if (left == null) return right;
            if (right == null) return left;
            return new OrNode(left, right);
        }

        public override bool Matches(ILogSearchRecord record)
        {
            return left.Matches(record) || right.Matches(record);
        }
    }

    /// <summary>
    /// The operand is never null, because ParseUnary only builds a NotNode for a non-null operand.
    /// </summary>
    private sealed class NotNode : Node
    {
        private readonly Node operand;

        public NotNode(Node operand)
        {
            this.operand = operand;
        }

        public override bool Matches(ILogSearchRecord record)
        {
            return !operand.Matches(record);
        }
    }

    /// <summary>
    /// Einzelbedingung: Teiltext oder Platzhaltermuster gegen eine Spalte
    /// bzw. gegen alle Spalten.
    /// </summary>
    private sealed class TermNode : Node
    {
        private readonly LogSearchField field;
        private readonly string valueKey;
        /// <summary>
        /// Set only when the value contains '*' or '?'; otherwise valueKey is used as a plain
        /// substring.
        /// </summary>
        private readonly Regex search;

        public TermNode(LogSearchField field, string valueKey)
        {
            this.field = field;
            this.valueKey = valueKey;
            if (valueKey.IndexOf('*') >= 0 || valueKey.IndexOf('?') >= 0)
            {
                search = CreateWildcardPattern(valueKey);
            }
        }

        public override bool Matches(ILogSearchRecord record)
        {
            // A missing column counts as empty text, so it can only match wildcard patterns that
            // allow nothing, such as "*".
            var text = record.GetSearchText(field) ?? string.Empty;
            if (search != null)
            {
                return search.IsMatch(text);
            }
            // Ordinal case-insensitive substring test, so "RECH" matches "Rechnung".
            return text.IndexOf(valueKey, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Example: "re*.pdf" becomes "re.*\.pdf", and "a?c" becomes "a.c".
        /// </summary>
        private static Regex CreateWildcardPattern(string value)
        {
            var pattern = new StringBuilder(value.Length + 8);
            foreach (var c in value)
            {
                if (c == '*')
                {
                    pattern.Append(".*");
                }
                else if (c == '?')
                {
                    pattern.Append('.');
                }
                else
                {
                    // Escaping each literal character keeps regex metacharacters such as '.', '+'
                    // or '(' literal.
                    pattern.Append(Regex.Escape(c.ToString()));
                }
            }
            // The pattern is not anchored, so a wildcard term still matches anywhere in the text,
            // like the plain substring case. Singleline lets '*' and '?' span line breaks.
            return new Regex(pattern.ToString(),
                RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }
    }

    /// <summary>
    /// The first constructor sets only operatorRoot. The second sets regex, isRegex and regexError.
    /// </summary>
    private readonly Node operatorRoot;
    private readonly Regex regex;
    private readonly bool isRegex;
    private readonly string regexError;

    private LogSearchQuery(Node operatorRoot)
    {
        this.operatorRoot = operatorRoot;
    }

    private LogSearchQuery(Regex regex, string regexError)
    {
        this.regex = regex;
        this.isRegex = true;
        this.regexError = regexError;
    }

    /// <summary>
    /// Es ist kein Filter gesetzt.
    /// </summary>
    public bool IsEmpty
    {
        // A pattern that failed to compile still counts as non-empty, so the error can be shown
        // while the filter stays active.
        get { return operatorRoot == null && regex == null && regexError == null; }
    }

    /// <summary>Die Eingabe wird als regulärer Ausdruck ausgewertet.</summary>
    public bool IsRegex
    {
        get { return isRegex; }
    }

    /// <summary>Fehlermeldung des regulären Ausdrucks; <c>null</c>, solange
    /// die Eingabe leer oder gültig ist.</summary>
    public string RegexError
    {
        get { return regexError; }
    }

    public static LogSearchQuery Parse(string text, bool useRegex)
    {
        // Whitespace-only input gives an empty query in both modes.
        if (string.IsNullOrWhiteSpace(text))
        {
            return new LogSearchQuery((Node)null);
        }
        if (useRegex)
        {
            try
            {
                // The regex is tested against the combined text of all fields
                // (LogSearchField.All), not against one column.
                return new LogSearchQuery(new Regex(text,
                    RegexOptions.IgnoreCase | RegexOptions.CultureInvariant), null);
            }
            catch (ArgumentException ex)
            {
                // An invalid pattern throws ArgumentException. The message is kept, and regex
                // stays null.
                return new LogSearchQuery(null, ex.Message);
            }
        }

        var tokens = Tokenize(text);
        var index = 0;
        // index is passed by ref through every parse method, and each method advances it past the
        // tokens it consumes. Parsing ends where ParseOr returns, which at the top level happens
        // at the end of the input or at a ')' that has no matching '('.
        return new LogSearchQuery(ParseOr(tokens, ref index));
    }

    /// <summary>
    /// Prüft, ob der Datensatz die Suche erfüllt.
    /// </summary>
    public bool Matches(ILogSearchRecord record)
    {
        if (record == null)
        {
            return false;
        }
        if (IsRegex)
        {
            // A null regex here means the pattern failed to compile, so every record passes until
            // the input is corrected.
            return regex == null
                || regex.IsMatch(record.GetSearchText(LogSearchField.All) ?? string.Empty);
        }
        return operatorRoot == null || operatorRoot.Matches(record);
    }

    /// <summary>
    /// Field and Text are only filled for Term tokens.
    /// </summary>
    private sealed class Token
    {
        public TokenKind Kind;
        public LogSearchField Field;
        public string Text;
    }

    /// <summary>
    /// Zerlegt die operatorbasierte Eingabe grob in Wortstücke,
    /// Anführungszeichen-Phrasen und Operatorsymbole. Nach "feld:" beginnt der
    /// Wert direkt nach dem Doppelpunkt (das Feld folgt dem, was der Nutzer
    /// vorne an den Begriff schreibt); ohne ein solches Feldpräfix gilt ein
    /// folgender Doppelpunkt nicht als Feldkennung, der Wert bleibt ein
    /// Teiltext über alle sichtbaren Spalten.
    /// </summary>
    private static List<Token> Tokenize(string query)
    {
        // Example: subject:"weekly report" -status:fehler gives the tokens Term(Subject, "weekly
        // report"), Not, Term(Status, "fehler").
        var tokens = new List<Token>();
        var i = 0;
        while (i < query.Length)
        {
            var c = query[i];
            if (char.IsWhiteSpace(c))
            {
                i++;
                continue;
            }
            if (c == '(')
            {
                tokens.Add(new Token { Kind = TokenKind.GroupOpen });
                i++;
                continue;
            }
            if (c == ')')
            {
                tokens.Add(new Token { Kind = TokenKind.GroupClose });
                i++;
                continue;
            }
            if (c == '|')
            {
                tokens.Add(new Token { Kind = TokenKind.Or });
                i++;
                continue;
            }
            // '-' counts as negation only at the start of a word; inside a word such as "e-mail"
            // the word loop below keeps it.
            if (c == '-')
            {
                tokens.Add(new Token { Kind = TokenKind.Not });
                i++;
                continue;
            }

            var field = LogSearchField.All;
            var markerStart = i;
            LogSearchField recognizedField;
            // Returns i unchanged when no known field name followed by ':' stands here.
            var valueStart = TryReadFieldMarker(query, i, out recognizedField);
            if (valueStart > i)
            {
                field = recognizedField;
                i = valueStart;
            }

            // A quoted phrase keeps spaces and operator characters literal and is never read as a
            // keyword. A missing closing quote takes the rest of the input.
            if (i < query.Length && query[i] == '"')
            {
                var end = query.IndexOf('"', i + 1);
                string phrase;
                if (end < 0)
                {
                    phrase = query.Substring(i + 1);
                    i = query.Length;
                }
                else
                {
                    phrase = query.Substring(i + 1, end - i - 1);
                    i = end + 1;
                }
                tokens.Add(new Token { Kind = TokenKind.Term, Field = field, Text = phrase });
                continue;
            }

            var start = i;
            // A word ends at whitespace, '(', ')' or '|'; '-', '"' and ':' inside a word stay part
            // of it.
            while (i < query.Length)
            {
                var ch = query[i];
                if (char.IsWhiteSpace(ch) || ch == '(' || ch == ')' || ch == '|')
                {
                    break;
                }
                i++;
            }
            var rawText = query.Substring(start, i - start);
            if (field == LogSearchField.All && start != markerStart)
            {
                rawText = query.Substring(markerStart, i - markerStart);
            }

            LogSearchQuery.TokenKind keyword;
            // Keywords are recognised only in unprefixed words, so subject:or searches for the
            // text "or".
            if (field == LogSearchField.All && TryReadOperatorKeyword(rawText, out keyword))
            {
                tokens.Add(new Token { Kind = keyword });
            }
            else
            {
                // The text can be empty, for example with "to:" followed by a space; ParsePrimary
                // then drops the token.
                tokens.Add(new Token { Kind = TokenKind.Term, Field = field, Text = rawText });
            }
        }
        return tokens;
    }

    /// <summary>
    /// Liest einen optionalen Feldnamen, dem direkt ein Doppelpunkt folgt, und
    /// liefert die Position dahinter. Ohne gültiges Feld bleibt die Position am
    /// Anfang (kein Feldbezug, der Text ist dann Teiltext).
    /// </summary>
    private static int TryReadFieldMarker(string query, int start, out LogSearchField field)
    {
        field = LogSearchField.All;
        var end = start;
        while (end < query.Length)
        {
            var ch = query[end];
            // Only letters can form a field name; a digit or any other character ends the name.
            if (!char.IsLetter(ch) && ch != 'ä' && ch != 'ö' && ch != 'ü'
                && ch != 'Ä' && ch != 'Ö' && ch != 'Ü' && ch != 'ß')
            {
                break;
            }
            end++;
        }
        // Example: "from:anna" reads "from", finds ':' after it, maps the name to Sender and
        // returns the index of 'a'. For "von:x" the name is unknown, so the index stays at start
        // and "von:x" becomes an ordinary term.
        if (end > start && end < query.Length && query[end] == ':')
        {
            var name = query.Substring(start, end - start);
            if (TryParseFieldName(name, out field))
            {
                return end + 1;
            }
            field = LogSearchField.All;
        }
        return start;
    }

    private static bool TryReadOperatorKeyword(string text, out TokenKind kind)
    {
        // Case-insensitive, so "AND", "Or" and "not" all count.
        switch (text.ToLowerInvariant())
        {
            case "and":
                kind = TokenKind.And;
                return true;
            case "or":
                kind = TokenKind.Or;
                return true;
            case "not":
                kind = TokenKind.Not;
                return true;
            default:
                kind = TokenKind.Term;
                return false;
        }
    }

    private static bool TryParseFieldName(string name, out LogSearchField field)
    {
        // German and English aliases map to the same field; an unknown name reports All together
        // with false.
        switch (name.ToLowerInvariant())
        {
            case "profil":
                field = LogSearchField.Profile;
                return true;
            case "absender":
            case "from":
            case "sender":
                field = LogSearchField.Sender;
                return true;
            case "empfaenger":
            case "recipient":
            case "to":
                field = LogSearchField.Recipient;
                return true;
            case "mailbox":
            case "folder":
                field = LogSearchField.Folder;
                return true;
            case "betreff":
            case "subject":
                field = LogSearchField.Subject;
                return true;
            case "attachment":
                field = LogSearchField.Attachment;
                return true;
            case "status":
                field = LogSearchField.Status;
                return true;
            case "eingang":
            case "received":
                field = LogSearchField.DateReceived;
                return true;
            case "verarbeitet":
            case "processed":
                field = LogSearchField.DateProcessed;
                return true;
            default:
                field = LogSearchField.All;
                return false;
        }
    }

    /// <summary>
    /// OR has the lowest precedence. Example: "a b | -c" parses as Or(And(a, b), Not(c)).
    /// </summary>
    private static Node ParseOr(List<Token> tokens, ref int index)
    {
        var left = ParseAnd(tokens, ref index);
        while (index < tokens.Count && tokens[index].Kind == TokenKind.Or)
        {
            index++;
            var right = ParseAnd(tokens, ref index);
            left = OrNode.Create(left, right);
        }
        return left;
    }

    /// <summary>
    /// An explicit "and" and plain juxtaposition both produce AndNodes. The loop stops at '|' or
    /// ')' so that ParseOr or ParsePrimary can consume those tokens.
    /// </summary>
    private static Node ParseAnd(List<Token> tokens, ref int index)
    {
        var left = ParseUnary(tokens, ref index);
        while (index < tokens.Count)
        {
            var kind = tokens[index].Kind;
            if (kind == TokenKind.And)
            {
                index++;
                var right = ParseUnary(tokens, ref index);
                left = AndNode.Create(left, right);
                continue;
            }
            if (kind == TokenKind.Or || kind == TokenKind.GroupClose)
            {
                break;
            }
            // Each call here consumes at least one token, because ParsePrimary always advances
            // when a token is left, so the loop ends.
            var implicitRight = ParseUnary(tokens, ref index);
            left = AndNode.Create(left, implicitRight);
        }
        return left;
    }

    private static Node ParseUnary(List<Token> tokens, ref int index)
    {
        // Repeated negations nest, so "--a" is Not(Not(a)) and matches like "a". Negating nothing,
        // as in a trailing "-", gives null and is dropped.
        if (index < tokens.Count && tokens[index].Kind == TokenKind.Not)
        {
            index++;
            var negated = ParseUnary(tokens, ref index);
            return negated == null ? (Node)null : new NotNode(negated);
        }
        return ParsePrimary(tokens, ref index);
    }

    private static Node ParsePrimary(List<Token> tokens, ref int index)
    {
        if (index >= tokens.Count)
        {
            return null;
        }
        var token = tokens[index];
        if (token.Kind == TokenKind.GroupOpen)
        {
            index++;
            var inner = ParseOr(tokens, ref index);
            // A missing ')' is accepted, and the group then runs to the end of the input.
            if (index < tokens.Count && tokens[index].Kind == TokenKind.GroupClose)
            {
                index++;
            }
            return inner;
        }
        if (token.Kind == TokenKind.Term)
        {
            index++;
            // An empty phrase such as "" adds no condition.
            if (string.IsNullOrEmpty(token.Text))
            {
                return null;
            }
            return new TermNode(token.Field, token.Text);
        }
        // Stray tokens, such as a leading '|', "and" or ')', are consumed and dropped. Advancing
        // here keeps the parse loops moving.
        index++;
        return null;
    }
}
