/*
 * Decides which kind of design-table column a header names. Keywords are matched first on the part
 * before '@'; some kinds require a name after '@' and others forbid one. A header that matches no
 * keyword is looked up as a model dimension, and its angular or other type is stored in the shared
 * dimensionTypes map.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    partial class ReadDesignTable
    {
        /// <summary>
        /// 見出しセルの項目種別を判定する。
        /// </summary>
        /// <param name="header">見出しテキスト</param>
        /// <returns>項目種別(日本語・英語どちらの見出しも、大文字小文字を区別しない)</returns>
        private AbstractItem.ItemType GetItemType(string header)
        {
            // 「$状態@フィーチャー名」などは「@」の前が種別、それ以外は見出し全体が種別
            string[] wk = header.Split('@');
            // The header must not be null; for "X@Y" the key is "X" and hasName is true, for "X"
            // alone hasName is false, and any further '@' parts do not change the result.
            string key = wk[0].ToUpper();
            bool hasName = wk.Length > 1;

            if (!hasName && (key == ItemParent.COLTYPE_PARENT_JP || key == ItemParent.COLTYPE_PARENT_EN))
            {
                return AbstractItem.ItemType.Parent;
            }
            if (hasName && (key == ItemState.COLTYPE_STATE_JP || key == ItemState.COLTYPE_STATE_EN))
            {
                return AbstractItem.ItemType.State;
            }
            if (hasName && (key == ItemTolerance.COLTYPE_TOLERANCE_JP || key == ItemTolerance.COLTYPE_TOLERANCE_EN))
            {
                return AbstractItem.ItemType.Tolerance;
            }
            if (!hasName && (key == ItemPartNumber.COLTYPE_PART_NUMBER_JP || key == ItemPartNumber.COLTYPE_PART_NUMBER_EN))
            {
                return AbstractItem.ItemType.PartNumber;
            }
            if (!hasName && (key == ItemColor.COLTYPE_COLOR_JP || key == ItemColor.COLTYPE_COLOR_EN))
            {
                return AbstractItem.ItemType.Color;
            }
            if (!hasName && (key == ItemComment.COLTYPE_COMMENT_JP || key == ItemComment.COLTYPE_COMMENT_EN))
            {
                return AbstractItem.ItemType.Comment;
            }
            if (!hasName && (key == ItemDescription.COLTYPE_DESCRIPTION_JP || key == ItemDescription.COLTYPE_DESCRIPTION_EN))
            {
                return AbstractItem.ItemType.Description;
            }
            if (hasName && (key == ItemPrp.COLTYPE_PRP_JP || key == ItemPrp.COLTYPE_PRP_EN))
            {
                return AbstractItem.ItemType.Prp;
            }

            // モデルの寸法なら寸法タイプを登録する(角度は1)
            Dimension swDimension = (Dimension)this.swModel.Parameter(header);
            // The full header, '@' part included, was passed to the parameter lookup; keyword
            // headers return earlier and never reach it.
            if (swDimension != null)
            {
                // The indexer overwrites an earlier entry, so a repeated header does not throw; a
                // double angular dimension stores 1 and every other dimension type 0.
                this.dimensionTypes[header] = (swDimension.GetType() == (int)swDimensionParamType_e.swDimensionParamTypeDoubleAngular) ? 1 : 0;
                return AbstractItem.ItemType.Dimension;
            }

            // Reached by headers that are neither keywords nor model dimensions, including
            // keywords in the wrong '@' form that the lookup also fails to find.
            return AbstractItem.ItemType.Other;
        }
    }
}
