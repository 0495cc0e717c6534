// スタンドイン: Microsoft.Office.Interop.Excel の Worksheet と Range(プロジェクトが呼ぶメンバーのみ)。
// Excel はここでは動かない。シートは部品ドキュメントの設計表の要素(<DesignTable>、形式は stubs/README.md)で、
// セルは <Cell Row Column>文字列</Cell>、名前付き範囲は <Name Name Row Column/>。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

[assembly: InternalsVisibleTo("SolidWorks.Interop")]

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// ワークシート(設計表の要素の上のセル)
    /// </summary>
    public class Worksheet
    {
        private const int MAX_ROWS = 1048576;
        private const int MAX_COLUMNS = 16384;

        private readonly XElement table;
        private readonly Action modified;

        /// <summary>
        /// table: セルを持つ要素、modified: セルを書いた時に呼ぶ(ドキュメントの変更あり)
        /// </summary>
        internal Worksheet(XElement table, Action modified)
        {
            this.table = table;
            this.modified = modified;
        }

        /// <summary>
        /// シート全体
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, MAX_ROWS, MAX_COLUMNS); }
        }

        /// <summary>
        /// Range[Cell1, Cell2](get_Range と同じ)
        /// </summary>
        public RangeIndexer Range
        {
            get { return new RangeIndexer(this); }
        }

        /// <summary>
        /// 名前付き範囲(Cell2 なし)、または2つの範囲を囲む範囲。名前が無ければ例外(Excel と同じ)。
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range first = Cell1 as Range;
            if (first == null)
            {
                XElement name = table.Elements("Name").FirstOrDefault(n => string.Equals((string)n.Attribute("Name"), Cell1 as string, StringComparison.OrdinalIgnoreCase));
                if (name == null)
                {
                    // An A1-style address such as "B2" also ends up here and throws in this stub,
                    // whereas Excel accepts cell addresses as well as defined names.
                    throw new COMException("no range named " + Cell1, unchecked((int)0x800A03EC));
                }
                first = new Range(this, (int)name.Attribute("Row"), (int)name.Attribute("Column"), 1, 1);
            }
            Range second = Cell2 as Range;
            return second == null ? first : first.Union(second);
        }

        private XElement Find(int row, int column)
        {
            return table.Elements("Cell").FirstOrDefault(c => (int)c.Attribute("Row") == row && (int)c.Attribute("Column") == column);
        }

        internal string GetText(int row, int column)
        {
            XElement cell = Find(row, column);
            return cell == null ? "" : cell.Value;
        }

        /// <summary>
        /// セルに書く(空文字は空のセル)
        /// </summary>
        internal void SetText(int row, int column, string text)
        {
            XElement cell = Find(row, column);
            if (cell != null)
            {
                cell.Remove();
            }
            if (!string.IsNullOrEmpty(text))
            {
                table.Add(new XElement("Cell", new XAttribute("Row", row), new XAttribute("Column", column), text));
            }
            modified();
        }

        /// <summary>
        /// 値のあるセルの (行, 列)
        /// </summary>
        internal IEnumerable<Tuple<int, int>> FilledCells
        {
            get { return table.Elements("Cell").Select(c => Tuple.Create((int)c.Attribute("Row"), (int)c.Attribute("Column"))); }
        }
    }

    /// <summary>
    /// Worksheet.Range[Cell1, Cell2]
    /// </summary>
    public class RangeIndexer
    {
        private readonly Worksheet sheet;

        internal RangeIndexer(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[object Cell1, object Cell2]
        {
            get { return sheet.get_Range(Cell1, Cell2); }
        }
    }

    /// <summary>
    /// セルの矩形範囲。Rows / Columns は Count が行数 / 列数になる。
    /// </summary>
    public class Range
    {
        private enum CountOf
        {
            Cells,
            Rows,
            Columns
        }

        private readonly Worksheet sheet;
        private readonly int rows;
        private readonly int columns;
        private readonly CountOf countOf;

        internal Range(Worksheet sheet, int row, int column, int rows, int columns)
            : this(sheet, row, column, rows, columns, CountOf.Cells)
        {
        }

        private Range(Worksheet sheet, int row, int column, int rows, int columns, CountOf countOf)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            this.rows = rows;
            this.columns = columns;
            this.countOf = countOf;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public int Count
        {
            // For the whole sheet, rows * columns is 2^34, which wraps to 0 in this stub; Excel
            // raises an overflow error for Count on that many cells.
            get { return countOf == CountOf.Rows ? rows : countOf == CountOf.Columns ? columns : rows * columns; }
        }

        public Range Rows
        {
            get { return new Range(sheet, Row, Column, rows, columns, CountOf.Rows); }
        }

        public Range Columns
        {
            get { return new Range(sheet, Row, Column, rows, columns, CountOf.Columns); }
        }

        public Range Cells
        {
            get { return new Range(sheet, Row, Column, rows, columns); }
        }

        /// <summary>
        /// 範囲の左上から数えたセル(1 始まり)
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, Row + Convert.ToInt32(RowIndex) - 1, Column + Convert.ToInt32(ColumnIndex) - 1, 1, 1); }
        }

        /// <summary>
        /// 左上のセルの表示文字列
        /// </summary>
        public object Text
        {
            get { return sheet.GetText(Row, Column); }
        }

        /// <summary>
        /// In this stub Value2 always reads back a string, "" for an empty cell, and writes the
        /// value's text; Excel returns null for an empty cell and keeps numbers as doubles.
        /// </summary>
        public object Value2
        {
            get { return sheet.GetText(Row, Column); }
            set { sheet.SetText(Row, Column, Convert.ToString(value)); }
        }

        /// <summary>
        /// 範囲を囲む、空の行と列で区切られた値のあるセルの塊(斜めの隣も含む)
        /// </summary>
        public Range CurrentRegion
        {
            get
            {
                int top = Row, left = Column, bottom = Row + rows - 1, right = Column + columns - 1;
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    foreach (Tuple<int, int> c in sheet.FilledCells)
                    {
                        bool near = c.Item1 >= top - 1 && c.Item1 <= bottom + 1 && c.Item2 >= left - 1 && c.Item2 <= right + 1;
                        bool inside = c.Item1 >= top && c.Item1 <= bottom && c.Item2 >= left && c.Item2 <= right;
                        if (near && !inside)
                        {
                            top = Math.Min(top, c.Item1);
                            bottom = Math.Max(bottom, c.Item1);
                            left = Math.Min(left, c.Item2);
                            right = Math.Max(right, c.Item2);
                            grown = true;
                        }
                    }
                }
                return new Range(sheet, top, left, bottom - top + 1, right - left + 1);
            }
        }

        /// <summary>
        /// 列幅の自動調整(このスタンドインは列幅を持たないため何もしない)
        /// </summary>
        public object AutoFit()
        {
            return true;
        }

        internal Range Union(Range other)
        {
            int top = Math.Min(Row, other.Row), left = Math.Min(Column, other.Column);
            int bottom = Math.Max(Row + rows, other.Row + other.rows), right = Math.Max(Column + columns, other.Column + other.columns);
            return new Range(sheet, top, left, bottom - top, right - left);
        }
    }
}
