/*
 * Splits CSV text into Rows of cell strings, handling quoted cells, doubled quotes and backslash
 * escapes. Parse clears Rows and calls ParseLine repeatedly, each call consuming one row from the
 * returned offset until the text is used up. ParseLine reuses one shared StringBuilder, so an
 * instance parses one text at a time.
 */
using System.Text;
using System.Collections.Generic;

public class CsvParser
{
    /// <summary>
    /// Replaced on every Parse call; a blank line becomes a row with one empty cell.
    /// </summary>
    public readonly List<List<string>> Rows = new List<List<string>>();

    public CsvParser() { }

    public void Parse(string src) {
        Rows.Clear();
        if (src.Length == 0)
            return;
        int n = 0;
        do {
            var cols = new List<string>();
            n = ParseLine(cols, src, n);
            if (cols.Count > 0) {
                Rows.Add(cols);
            }
        } while (n < src.Length);
    }

    StringBuilder sb_ = new StringBuilder();
    /// <summary>
    /// Reads from n, which must be below src.Length, and fills cols. It returns the offset after
    /// the row's newline, or at the end the text length, which is one more after a final lone
    /// backslash.
    /// </summary>
    public int ParseLine(List<string> cols, string src, int n)
    {
        char nextChar() {
            if (src.Length <= n + 1)
                return '\0';
            return src[n + 1];
        }
        cols.Clear();
        sb_.Clear();
        // Inside quotes, newlines and commas are kept as text. Quotes may open mid-cell, so a"b,c"
        // yields the single cell ab,c.
        bool isEscape = false;
        do {
            var c = src[n];
            switch (c)
            {
                case '\n':
                    if (isEscape)// \n はエスケープで改行なしの文字列
                        sb_.Append('\n');
                    else
                    {
                        // 行の終わり
                        cols.Add(sb_.ToString());
                        return n + 1;
                    }
                    break;
                case ',':
                    if (isEscape) {
                        // , はエスケープで文字列
                        sb_.Append(c);
                    } else {
                        // セルの終わり
                        cols.Add(sb_.ToString());
                        sb_.Clear();
                    }
                    break;
                case '"':
                    if (isEscape) {
                        if (nextChar() == '"') {
                            // "" はエスケープで " の文字を表す
                            sb_.Append('"');
                            n++;
                        } else {
                            // " と " で囲っているエスケープ文字なので、エスケープ解除
                            isEscape = false;
                        }
                    } else
                        // " はエスケープの始まり
                        isEscape = true;
                    break;
                // This also applies inside quotes. The backslash and the next character are both
                // consumed, and any pair other than \n, \t or \\ is dropped.
                case '\\':
                    // \ はエスケープ文字
                    switch (nextChar()) {
                        case 'n':
                            sb_.Append('\n');
                            break;
                        case 't':
                            sb_.Append('\t');
                            break;
                        case '\\':
                            sb_.Append('\\');
                            break;
                        default:
                            break;
                    }
                    n++;
                    break;
                // Dropped so CRLF line ends split the same way as LF.
                case '\r':
                    break;
                default:
                    sb_.Append(c);
                    break;
            }
            n++;
        } while (n < src.Length);

        cols.Add(sb_.ToString());
        return n;
    }
}
