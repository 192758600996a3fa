// Stand-in for the OLE DB provider (System.Data.OleDb) over Npgsql: PostgreSQL stands in for
// SQL Server. The program's SQL Server text is rewritten only where PostgreSQL can't parse it:
//   [name]                          -> "name" (lower case, as PostgreSQL folds unquoted names)
//   SELECT [DISTINCT] TOP n ...     -> SELECT [DISTINCT] ... LIMIT n (at the end of that select)
//   exec [dbo].[proc] 'a','b'       -> select * from "dbo"."proc"('a','b')
//   ?                               -> $1, $2 ... (bound by position)
//   LIKE                            -> ILIKE (SQL Server's default collation compares without case)
// String literals, "quoted names" and comments are left as they are. Result column names are
// given back as SQL Server gives them (ColumnNames).
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
    internal static class OleDbSqlText
    {
        private enum Kind { Space, Comment, Word, Number, Literal, Quoted, Bracketed, Symbol }

        private struct Token
        {
            public readonly Kind Kind;
            public readonly string Text;

            public Token(Kind kind, string text)
            {
                Kind = kind;
                Text = text;
            }
        }

        internal static string Rewrite(string sql, out int markers)
        {
            List<Token> tokens = Lex(sql);
            StringBuilder text = new StringBuilder(sql.Length + 16);
            Dictionary<int, string> limits = new Dictionary<int, string>(); // depth of a SELECT TOP n -> n
            int depth = 0;
            int end = 0;                  // length of the text up to its last token that is not blank
            bool statementStart = true;
            bool exec = false;            // inside an exec, whose argument list is still open
            string word1 = null, word2 = null; // the last two tokens, lower case, where they are words
            markers = 0;
            for (int k = 0; k < tokens.Count; k++)
            {
                Token t = tokens[k];
                if (t.Kind == Kind.Space || t.Kind == Kind.Comment)
                {
                    text.Append(t.Text);
                    continue;
                }
                string word = t.Kind == Kind.Word ? t.Text.ToLowerInvariant() : null;
                if (t.Text == ";")
                {
                    EndStatement(text, limits, ref exec, end);
                    text.Append(';');
                    end = text.Length;
                    statementStart = true;
                    word1 = word2 = null;
                    depth = 0;
                    continue;
                }
                if (t.Kind == Kind.Bracketed)
                {
                    text.Append(Identifier(t.Text));
                }
                else if (t.Text == "?")
                {
                    // $1 run into a word before or after it would read as part of that word.
                    if (text.Length > 0 && (char.IsLetterOrDigit(text[text.Length - 1]) || text[text.Length - 1] == '_'))
                        text.Append(' ');
                    text.Append('$').Append(++markers);
                    if (k + 1 < tokens.Count && (tokens[k + 1].Kind == Kind.Word || tokens[k + 1].Kind == Kind.Number))
                        text.Append(' ');
                }
                else if (t.Text == "(")
                {
                    depth++;
                    text.Append('(');
                }
                else if (t.Text == ")")
                {
                    string count;
                    if (limits.TryGetValue(depth, out count))
                    {
                        text.Insert(end, " LIMIT " + count);
                        limits.Remove(depth);
                    }
                    depth--;
                    text.Append(')');
                }
                else if (statementStart && depth == 0 && (word == "exec" || word == "execute"))
                {
                    // exec proc a,b: the name, dotted, then the arguments as they stand.
                    text.Append("select * from ");
                    int j = Skip(tokens, k + 1);
                    while (j < tokens.Count && (tokens[j].Kind == Kind.Word || tokens[j].Kind == Kind.Bracketed || tokens[j].Kind == Kind.Quoted))
                    {
                        text.Append(tokens[j].Kind == Kind.Bracketed ? Identifier(tokens[j].Text) : tokens[j].Text);
                        if (j + 1 < tokens.Count && tokens[j + 1].Text == ".")
                        {
                            text.Append('.');
                            j += 2;
                        }
                        else
                        {
                            j++;
                            break;
                        }
                    }
                    text.Append('(');
                    exec = true;
                    k = j - 1;
                }
                else if (word == "like")
                {
                    text.Append("ILIKE");
                }
                else if (word == "top" && (word1 == "select" || ((word1 == "distinct" || word1 == "all") && word2 == "select")))
                {
                    // TOP n or TOP (n): dropped here, LIMIT n put at the end of this select.
                    int j = Skip(tokens, k + 1);
                    string count = null;
                    if (j < tokens.Count && tokens[j].Kind == Kind.Number)
                    {
                        count = tokens[j].Text;
                    }
                    else if (j < tokens.Count && tokens[j].Text == "(")
                    {
                        int n = Skip(tokens, j + 1);
                        int close = Skip(tokens, n + 1);
                        if (n < tokens.Count && tokens[n].Kind == Kind.Number && close < tokens.Count && tokens[close].Text == ")")
                        {
                            count = tokens[n].Text;
                            j = close;
                        }
                    }
                    if (count != null)
                    {
                        limits[depth] = count;
                        k = j;
                    }
                    else
                    {
                        text.Append(t.Text);
                    }
                }
                else
                {
                    text.Append(t.Text);
                    // PostgreSQL rejects a number run into a word (1and); SQL Server reads it.
                    if (t.Kind == Kind.Number && k + 1 < tokens.Count && tokens[k + 1].Kind == Kind.Word)
                        text.Append(' ');
                }
                end = text.Length;
                statementStart = false;
                word2 = word1;
                word1 = word;
            }
            EndStatement(text, limits, ref exec, end);
            return text.ToString();
        }

        // Puts the pending LIMITs and the closing parenthesis of an exec after the statement's last
        // token (before trailing blanks and comments).
        private static void EndStatement(StringBuilder text, Dictionary<int, string> limits, ref bool exec, int end)
        {
            StringBuilder tail = new StringBuilder();
            List<int> depths = new List<int>(limits.Keys);
            depths.Sort();
            for (int i = depths.Count - 1; i >= 0; i--)
                tail.Append(" LIMIT ").Append(limits[depths[i]]);
            limits.Clear();
            if (exec)
                tail.Append(')');
            exec = false;
            text.Insert(end, tail.ToString());
        }

        // Column names as SQL Server gives them. PostgreSQL folds unquoted names to lower case and
        // names an expression without an alias after its function ("sum", "isnull") or "?column?";
        // SQL Server keeps the spelling of the query (its alias after AS, else the first spelling
        // of the name in the text) and leaves such a column unnamed, and the adapter then calls it
        // Column1, Column2... A name found twice becomes name1, name2... A name the text does not
        // spell (a column of `A.*`, of `select *`, of a function's result) stays in lower case.
        internal static string[] ColumnNames(IDataRecord reader, string sql)
        {
            Dictionary<string, string> aliases = new Dictionary<string, string>();   // after AS
            Dictionary<string, string> spellings = new Dictionary<string, string>(); // other names
            HashSet<string> called = new HashSet<string>();                          // before (
            List<Token> tokens = Lex(sql ?? "");
            string previous = null;
            for (int k = 0; k < tokens.Count; k++)
            {
                Token t = tokens[k];
                if (t.Kind == Kind.Space || t.Kind == Kind.Comment)
                    continue;
                string name = t.Kind == Kind.Word ? t.Text : t.Kind == Kind.Bracketed ? Unbracket(t.Text) : null;
                if (name != null)
                {
                    string key = name.ToLowerInvariant();
                    int next = Skip(tokens, k + 1);
                    if (next < tokens.Count && tokens[next].Text == ".")
                    {
                        // a table, alias or schema (STOCKACC in STOCKACC.StockACC), not a column
                    }
                    else if (t.Kind == Kind.Word && next < tokens.Count && tokens[next].Text == "(")
                        called.Add(key);
                    else if (previous == "as" && !aliases.ContainsKey(key))
                        aliases[key] = name;
                    else if (!spellings.ContainsKey(key))
                        spellings[key] = name;
                }
                previous = t.Kind == Kind.Word ? t.Text.ToLowerInvariant() : null;
            }
            string[] names = new string[reader.FieldCount];
            for (int i = 0; i < names.Length; i++)
            {
                string name = reader.GetName(i);
                string spelt;
                bool folded = name == name.ToLowerInvariant();
                if (name == "?column?" || (folded && called.Contains(name) && !aliases.ContainsKey(name) && !spellings.ContainsKey(name)))
                    name = "";
                else if (folded && (aliases.TryGetValue(name, out spelt) || spellings.TryGetValue(name, out spelt)))
                    name = spelt;
                names[i] = name;
            }
            MakeUnique(names);
            return names;
        }

        // As DbDataAdapter names columns: unnamed ones Column1, Column2...; a repeated name gets
        // 1, 2... appended from its second use on (names compared ignoring case).
        private static void MakeUnique(string[] names)
        {
            Dictionary<string, int> taken = new Dictionary<string, int>();
            int start = names.Length;
            for (int i = names.Length - 1; i >= 0; i--)
            {
                if (names[i].Length == 0)
                {
                    start = i;
                    continue;
                }
                string key = names[i].ToLowerInvariant();
                int index;
                if (taken.TryGetValue(key, out index))
                    start = Math.Min(start, index);
                taken[key] = i;
            }
            int column = 1;
            for (int i = start; i < names.Length; i++)
            {
                if (names[i].Length == 0)
                {
                    names[i] = "Column";
                    column = NextFree(taken, ref names[i], i, column);
                }
                else if (taken[names[i].ToLowerInvariant()] != i)
                {
                    NextFree(taken, ref names[i], i, 1);
                }
            }
        }

        private static int NextFree(Dictionary<string, int> taken, ref string name, int index, int number)
        {
            string candidate;
            do
            {
                candidate = name + number.ToString(CultureInfo.InvariantCulture);
                number++;
            } while (taken.ContainsKey(candidate.ToLowerInvariant()));
            taken[candidate.ToLowerInvariant()] = index;
            name = candidate;
            return number;
        }

        private static string Unbracket(string bracketed)
        {
            string inner = bracketed.Substring(1, bracketed.EndsWith("]") && bracketed.Length > 1 ? bracketed.Length - 2 : bracketed.Length - 1);
            return inner.Replace("]]", "]");
        }

        private static string Identifier(string bracketed)
        {
            return "\"" + Unbracket(bracketed).ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        private static int Skip(List<Token> tokens, int k)
        {
            while (k < tokens.Count && (tokens[k].Kind == Kind.Space || tokens[k].Kind == Kind.Comment))
                k++;
            return k;
        }

        private static List<Token> Lex(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                int start = i;
                char c = sql[i];
                char next = i + 1 < n ? sql[i + 1] : '\0';
                Kind kind;
                if (c == '\'' || c == '"' || c == '[')
                {
                    // 'literal', "name" or [name]; the closing character doubled stands for itself.
                    char close = c == '[' ? ']' : c;
                    i++;
                    while (i < n)
                    {
                        if (sql[i] != close)
                            i++;
                        else if (i + 1 < n && sql[i + 1] == close)
                            i += 2;
                        else
                        {
                            i++;
                            break;
                        }
                    }
                    kind = c == '\'' ? Kind.Literal : c == '"' ? Kind.Quoted : Kind.Bracketed;
                }
                else if (c == '-' && next == '-')
                {
                    while (i < n && sql[i] != '\n')
                        i++;
                    kind = Kind.Comment;
                }
                else if (c == '/' && next == '*')
                {
                    int close = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? n : close + 2;
                    kind = Kind.Comment;
                }
                else if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i]))
                        i++;
                    kind = Kind.Space;
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$'))
                        i++;
                    kind = Kind.Word;
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(next)))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.'))
                        i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E'))
                    {
                        int j = i + 1;
                        if (j < n && (sql[j] == '+' || sql[j] == '-'))
                            j++;
                        if (j < n && char.IsDigit(sql[j]))
                        {
                            i = j;
                            while (i < n && char.IsDigit(sql[i]))
                                i++;
                        }
                    }
                    kind = Kind.Number;
                }
                else
                {
                    i++;
                    kind = Kind.Symbol;
                }
                tokens.Add(new Token(kind, sql.Substring(start, i - start)));
            }
            return tokens;
        }
    }
}
