// スタンドイン: ツリーグリッド AdvancedDataGridView(TreeGridView / TreeGridNode / TreeGridColumn)の代わり。
// どのレジストリにも無いため、003 が呼ぶメンバーだけを DataGridView の上に書いた小さな代替。
// ノードは行で、親が展開されている時だけグリッドに表示される。ツリー列の字下げ部分(+/-)のクリックで展開・折りたたみ。
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedDataGridView
{
    /// <summary>
    /// ツリー表示のグリッド
    /// </summary>
    public class TreeGridView : DataGridView
    {
        /// <summary>
        /// 1階層の字下げ幅
        /// </summary>
        internal const int INDENT = 16;

        /// <summary>
        /// Builds a tree on a DataGridView by keeping each node's children in their own collection
        /// and inserting their rows under the node only while it is expanded; collapsing removes
        /// those descendant rows again. A click in the indent of a node that has children toggles
        /// it, and the tree cell paints the indent, the +/- box and the text itself.
        /// </summary>
        public TreeGridView()
        {
            Nodes = new TreeGridNodeCollection(this, null);
        }

        /// <summary>
        /// Stored but never used here, while the real TreeGridView draws node images from this
        /// list.
        /// </summary>
        public ImageList ImageList { get; set; }

        /// <summary>
        /// 最上位のノード
        /// </summary>
        public TreeGridNodeCollection Nodes { get; private set; }

        public TreeGridNode GetNodeForRow(int rowIndex)
        {
            return (TreeGridNode)Rows[rowIndex];
        }

        /// <summary>
        /// Mono のチェックボックスセルは EditProgrammatically でもクリックで値を切り替えるため、その時はセルに渡さない
        /// (.NET と同じく値はコードだけが変える)
        /// </summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            if (EditMode != DataGridViewEditMode.EditProgrammatically)
            {
                base.OnCellContentClick(e);
            }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(Columns[e.ColumnIndex] is TreeGridColumn))
            {
                return;
            }
            TreeGridNode node = GetNodeForRow(e.RowIndex);
            if (node.Nodes.Count > 0 && e.X < node.Level * INDENT)
            {
                if (node.IsExpanded)
                {
                    node.Collapse();
                }
                else
                {
                    node.Expand();
                }
            }
        }
    }

    /// <summary>
    /// ツリーのノード(グリッドの行)
    /// </summary>
    public class TreeGridNode : DataGridViewRow
    {
        public TreeGridNode()
        {
            Nodes = new TreeGridNodeCollection(null, this);
        }

        /// <summary>
        /// 子ノード
        /// </summary>
        public TreeGridNodeCollection Nodes { get; private set; }

        /// <summary>
        /// 親ノード(最上位は null)
        /// </summary>
        public TreeGridNode Parent { get; internal set; }

        public bool IsExpanded { get; private set; }

        /// <summary>
        /// グリッドの行位置(表示されていなければ -1)
        /// </summary>
        public int RowIndex
        {
            get { return Index; }
        }

        internal int Level
        {
            get { return Parent == null ? 1 : Parent.Level + 1; }
        }

        public bool Expand()
        {
            IsExpanded = true;
            if (DataGridView != null)
            {
                ShowChildren(Index + 1);
            }
            return true;
        }

        public bool Collapse()
        {
            IsExpanded = false;
            HideChildren();
            return true;
        }

        /// <summary>
        /// 子ノード(展開中ならその子も)の行を index から挿入し、次の行位置を返す
        /// </summary>
        private int ShowChildren(int index)
        {
            foreach (TreeGridNode node in Nodes)
            {
                DataGridView.Rows.Insert(index++, node);
                if (node.IsExpanded)
                {
                    index = node.ShowChildren(index);
                }
            }
            return index;
        }

        private void HideChildren()
        {
            foreach (TreeGridNode node in Nodes)
            {
                if (node.DataGridView != null)
                {
                    node.HideChildren();
                    node.DataGridView.Rows.Remove(node);
                }
            }
        }
    }

    /// <summary>
    /// ノードの一覧
    /// </summary>
    public class TreeGridNodeCollection : IEnumerable<TreeGridNode>
    {
        private readonly List<TreeGridNode> list = new List<TreeGridNode>();
        private readonly TreeGridView grid;
        private readonly TreeGridNode owner;

        internal TreeGridNodeCollection(TreeGridView grid, TreeGridNode owner)
        {
            this.grid = grid;
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// ノードを追加する(最上位か、表示中で展開された親の子なら行も追加)
        /// </summary>
        public TreeGridNode Add(TreeGridNode node)
        {
            node.Parent = owner;
            list.Add(node);
            if (owner == null)
            {
                grid.Rows.Add(node);
            }
            else if (owner.IsExpanded && owner.DataGridView != null)
            {
                owner.Collapse();
                owner.Expand();
            }
            return node;
        }

        public IEnumerator<TreeGridNode> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>
    /// ツリーを表示する列
    /// </summary>
    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        public TreeGridColumn()
        {
            CellTemplate = new TreeGridCell();
        }

        /// <summary>
        /// Stored but never drawn here, while the real column paints this image in its cells.
        /// </summary>
        public Image DefaultNodeImage { get; set; }
    }

    /// <summary>
    /// ツリー列のセル: 階層の字下げと、子がある時は +/- を描く
    /// </summary>
    public class TreeGridCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
            TreeGridNode node = OwningRow as TreeGridNode;
            int indent = node == null ? 0 : node.Level * TreeGridView.INDENT;
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
            Color fore = selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor;
            if (node != null && node.Nodes.Count > 0)
            {
                Rectangle box = new Rectangle(cellBounds.X + indent - 12, cellBounds.Y + (cellBounds.Height - 8) / 2, 8, 8);
                using (Pen pen = new Pen(fore))
                {
                    graphics.DrawRectangle(pen, box);
                    graphics.DrawLine(pen, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                    if (!node.IsExpanded)
                    {
                        graphics.DrawLine(pen, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                    }
                }
            }
            Rectangle text = new Rectangle(cellBounds.X + indent, cellBounds.Y, cellBounds.Width - indent, cellBounds.Height);
            TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, text, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
