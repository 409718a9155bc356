/*
 * Turns CSV text into a grid of strings indexed [column, row]. SplitCsvGrid splits the text into
 * lines, SplitCsvLine cuts each line using one in-quotes flag, and the grid takes the widest row's
 * width.
 */
using System.Collections.Generic;
using System.Text;

namespace Utility
{
    public class CSVReader
    {
        /// <summary>
        /// 把CSV文字切成表格 [欄, 列]，一行一列；引號內可以有逗號，"" 是一個引號，短的列補空字串
        /// </summary>
        public static string[,] SplitCsvGrid(string csvText)
        {
            // Removing every \r lets both \r\n and \n end a line. Each line is parsed alone, so a
            // quoted cell cannot span lines, and a trailing newline adds a last row holding one
            // empty cell.
            string[] lines = csvText.Replace("\r", "").Split('\n');
            List<List<string>> rows = new List<List<string>>();
            int width = 0;

            foreach (string line in lines)
            {
                List<string> row = SplitCsvLine(line);
                width = System.Math.Max(width, row.Count);
                rows.Add(row);
            }

            // The column index comes first: "a,b\nc" gives width 2 and 2 rows, with [1,1] set to
            // "".
            string[,] outputGrid = new string[width, rows.Count];
            for (int y = 0; y < rows.Count; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    outputGrid[x, y] = x < rows[y].Count ? rows[y][x] : "";
                }
            }
            return outputGrid;
        }

        // 切開一列
        static List<string> SplitCsvLine(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool inQuotes = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (inQuotes)
                {
                    // Outside quotes, a quote reopens quoting even in mid-cell, so a"b"c reads as
                    // abc.
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        inQuotes = false;
                    }
                    else
                    {
                        cell.Append(c);
                    }
                }
                else if (c == '"')
                {
                    inQuotes = true;
                }
                else if (c == ',')
                {
                    cells.Add(cell.ToString());
                    cell.Length = 0;
                }
                else
                {
                    cell.Append(c);
                }
            }
            // The last cell is always added, so "a," gives two cells and an empty line gives one.
            cells.Add(cell.ToString());
            return cells;
        }
    }
}
