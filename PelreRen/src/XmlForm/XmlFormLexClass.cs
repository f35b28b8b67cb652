/*
 * Lexer for the XmlForm expression language, built on SSLex without changing how it scans. It adds
 * named integer codes for sub-tables and tokens, and a method that turns a token code back into
 * readable text. Operators and punctuation come back as their symbol, keywords as their lower-case
 * word, and value tokens as a category name.
 */
namespace PelreRen.XmlForm {
    public sealed class XmlFormLexClass : SSLex {
        /// <summary>
        /// Indexes 0 to 2 are named for sub-tables. Only their values are defined here; nothing in
        /// this class selects them.
        /// </summary>
        public const int XmlFormLexExprMain = 0;
        public const int XmlFormLexExprMLCom = 1;
        public const int XmlFormLexExprSLCom = 2;
        /// <summary>
        /// Token codes run without gaps from 54 to 100, and each has a case in tokenToString below.
        /// A new token therefore needs both a constant and a case.
        /// </summary>
        public const int XmlFormLexTokenEnd = 54;
        public const int XmlFormLexTokenPlus = 55;
        public const int XmlFormLexTokenMinus = 56;
        public const int XmlFormLexTokenDiv = 57;
        public const int XmlFormLexTokenMult = 58;
        public const int XmlFormLexTokenMod = 59;
        public const int XmlFormLexTokengthan = 60;
        public const int XmlFormLexTokenlthan = 61;
        public const int XmlFormLexTokeneq = 62;
        public const int XmlFormLexTokengeq = 63;
        public const int XmlFormLexTokenleq = 64;
        public const int XmlFormLexTokenneq = 65;
        public const int XmlFormLexTokenPoint = 66;
        public const int XmlFormLexTokencomma = 67;
        public const int XmlFormLexTokenExcal = 68;
        public const int XmlFormLexTokenAt = 69;
        public const int XmlFormLexTokenSharp = 70;
        public const int XmlFormLexTokenOParen = 71;
        public const int XmlFormLexTokenCParen = 72;
        public const int XmlFormLexTokenOBrack = 73;
        public const int XmlFormLexTokenCBrack = 74;
        public const int XmlFormLexTokenOBrack1 = 75;
        public const int XmlFormLexTokenCBrack1 = 76;
        /// <summary>
        /// For these six codes, tokenToString returns a category name rather than source text.
        /// </summary>
        public const int XmlFormLexTokenIdent = 77;
        public const int XmlFormLexTokenFloat = 78;
        public const int XmlFormLexTokenString = 79;
        public const int XmlFormLexTokenString1 = 80;
        public const int XmlFormLexTokenDateTime = 81;
        public const int XmlFormLexTokenTimeSpan = 82;
        /// <summary>
        /// From Or onward the codes are word tokens, and tokenToString returns each word in lower
        /// case.
        /// </summary>
        public const int XmlFormLexTokenOr = 83;
        public const int XmlFormLexTokenAnd = 84;
        public const int XmlFormLexTokenNot = 85;
        public const int XmlFormLexTokenTrue = 86;
        public const int XmlFormLexTokenFalse = 87;
        public const int XmlFormLexTokennull = 88;
        public const int XmlFormLexTokenParent = 89;
        public const int XmlFormLexTokenMe = 90;
        public const int XmlFormLexTokenDataSet = 91;
        public const int XmlFormLexTokenCount = 92;
        public const int XmlFormLexTokenTables = 93;
        public const int XmlFormLexTokenCols = 94;
        public const int XmlFormLexTokenRows = 95;
        public const int XmlFormLexTokenForms = 96;
        public const int XmlFormLexTokenControls = 97;
        public const int XmlFormLexTokenReport = 98;
        public const int XmlFormLexTokenGetProperty = 99;
        public const int XmlFormLexTokenSetProperty = 100;

        /// <summary>
        /// Passes the table and consumer straight to SSLex. Because this class overrides neither
        /// error() nor complete(), next() keeps the base behaviour: it skips unmatched text and
        /// returns every accepted lexeme.
        /// </summary>
        public XmlFormLexClass(SSLexTable q_table, SSLexConsumer q_consumer) : base(q_table, q_consumer)
        {}

        /// <summary>
        /// Maps a token code to display text with a plain switch and does no lookup in the lex
        /// table. For example, 63 gives "&gt;=" and 77 gives "Id".
        /// </summary>
        public string tokenToString(int q_token) {
            switch (q_token)
            {
                case XmlFormLexTokenEnd:
                    return ";";
                case XmlFormLexTokenPlus:
                    return "+";
                case XmlFormLexTokenMinus:
                    return "-";
                case XmlFormLexTokenDiv:
                    return "/";
                case XmlFormLexTokenMult:
                    return "*";
                case XmlFormLexTokenMod:
                    return "%";
                case XmlFormLexTokengthan:
                    return ">";
                case XmlFormLexTokenlthan:
                    return "<";
                case XmlFormLexTokeneq:
                    return "=";
                case XmlFormLexTokengeq:
                    return ">=";
                case XmlFormLexTokenleq:
                    return "<=";
                case XmlFormLexTokenneq:
                    // Not-equal is shown as the two-character "!=", while code 68 alone gives "!".
                    return "!=";
                case XmlFormLexTokenPoint:
                    return ".";
                case XmlFormLexTokencomma:
                    return ",";
                case XmlFormLexTokenExcal:
                    return "!";
                case XmlFormLexTokenAt:
                    return "@";
                case XmlFormLexTokenSharp:
                    return "#";
                case XmlFormLexTokenOParen:
                    return "(";
                case XmlFormLexTokenCParen:
                    return ")";
                case XmlFormLexTokenOBrack:
                    return "[";
                case XmlFormLexTokenCBrack:
                    return "]";
                case XmlFormLexTokenOBrack1:
                    return "{";
                case XmlFormLexTokenCBrack1:
                    return "}";
                // The text is the fixed category "Id", not the identifier's own name.
                case XmlFormLexTokenIdent:
                    return "Id";
                case XmlFormLexTokenFloat:
                    return "Float";
                case XmlFormLexTokenString:
                    return "String";
                case XmlFormLexTokenString1:
                    return "String1";
                case XmlFormLexTokenDateTime:
                    return "datetime";
                case XmlFormLexTokenTimeSpan:
                    return "timespan";
                case XmlFormLexTokenOr:
                    return "or";
                case XmlFormLexTokenAnd:
                    return "and";
                case XmlFormLexTokenNot:
                    return "not";
                case XmlFormLexTokenTrue:
                    return "true";
                case XmlFormLexTokenFalse:
                    return "false";
                case XmlFormLexTokennull:
                    return "null";
                case XmlFormLexTokenParent:
                    return "parent";
                case XmlFormLexTokenMe:
                    return "me";
                case XmlFormLexTokenDataSet:
                    return "dataset";
                case XmlFormLexTokenCount:
                    return "count";
                case XmlFormLexTokenTables:
                    return "tables";
                case XmlFormLexTokenCols:
                    return "cols";
                case XmlFormLexTokenRows:
                    return "rows";
                case XmlFormLexTokenForms:
                    return "forms";
                case XmlFormLexTokenControls:
                    return "controls";
                case XmlFormLexTokenReport:
                    return "report";
                case XmlFormLexTokenGetProperty:
                    return "getproperty";
                case XmlFormLexTokenSetProperty:
                    return "setproperty";
                // -2 and -1 are handled alongside the real token codes and render as "%error" and
                // "eof". Any other code, such as 101 or the sub-table values 0 to 2, yields the
                // fixed text "Token Not Found" rather than an exception.
                case -2:
                    return "%error";
                case -1:
                    return "eof";
                default:
                    return "Token Not Found";
            }
        }

    }
}
