/*
 * Reads a model's SolidWorks design table into a DataTable supplied by the caller, with one typed
 * item object per cell and a header-text array that runs alongside it. Read first calls
 * GetDasignTableData. That method opens the table's Excel sheet, captures the text of every row
 * from the "Family" cell at A2 out to the edge of the A1 current region, and then writes back the
 * table's update and auto-add flags. Read then classifies each header cell, appends one DataTable
 * column per recognised type, converts the header to the chosen language, and builds one row per
 * data line through GetRowData. The header array, the parent-column position and the typed columns
 * share indices, so they must all exist before any row is added. The properties expose the results
 * once Read has run.
 */
using System.Data;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using Marshal = BRIVIMEX.ES.SWAT.DesignTableEditSupport.ComObjectRelease;
using System;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using Message = BRIVIMEX.ES.SWAT.Common.Message;
using BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{    
    partial class ReadDesignTable
    {
        #region Private Member Variable

        private ModelDoc2 swModel;
        private DataTable dt;
        private int unitType;
        private int linearUnitType;
        private int angleUnitType;
        private bool isJapanese;
        private List<string> modelConfigNames;
        private List<string> designConfigNames;
        /// <summary>
        /// Keyed by the full dimension header text. A value of 1 marks an angular dimension, whose
        /// cell text is converted by angle unit in GetRowData; any other value leaves the text
        /// unchanged.
        /// </summary>
        private Dictionary<string, int> dimensionTypes;
        /// <summary>
        /// Filled by Read. Index i is read as the header of DataTable column i in GetRowData, and
        /// slots past the last added column stay null.
        /// </summary>
        private string[] headerText;
        /// <summary>
        /// Set when any header cell is classified as Parent, including the first one, which gets no
        /// column of its own.
        /// </summary>
        private bool existParet = false;
        /// <summary>
        /// Set by GetDasignTableData when the workbook has no "Family" name or that name is not at
        /// A2; Read then returns false, just as it does when there is no table.
        /// </summary>
        private bool errDgsnTbl = false;
        /// <summary>
        /// Defaults to true and keeps that value when the model has no design table.
        /// </summary>
        private bool updatable = true;
        /// <summary>
        /// The table's own setting, saved before GetDasignTableData switches it off for reading.
        /// </summary>
        private bool autoAddNewParams;
        private bool autoAddNewConfigs;

        #endregion
        #region Constructor

        public ReadDesignTable(ModelDoc2 _swModel, DataTable _dt, int _unitType, int _linearUnitType, int _angleUnitType,
            bool _isJapanese, List<string> _modelConfigNames, Dictionary<string, int> _dimensionTypes)
        {
            this.swModel = _swModel;
            this.dt = _dt;
            this.unitType = _unitType;
            this.linearUnitType = _linearUnitType;
            this.angleUnitType = _angleUnitType;
            this.isJapanese = _isJapanese;
            this.modelConfigNames = _modelConfigNames;
            this.dimensionTypes = _dimensionTypes;
        }

        #endregion
        #region Public Method

        /// <summary>
        /// 設計表を読込む。
        /// </summary>
        /// <returns>読込んだ場合true</returns>
        public bool Read()
        {
            // Returns false when no rows were read. That covers both a model without a design
            // table and a missing or misplaced Family cell; IsErrorDesignTable tells the two cases
            // apart.
            bool result = false;

            // 設計表データ取得
            List<string[]> datas = GetDasignTableData();

            // 設計表コンフィグ名リスト初期化
            this.designConfigNames = new List<string>();

            // 設計表がない場合は戻り
            if (datas.Count == 0)
            {
                // DesignConfigNames is already a new empty list here, and HeaderText keeps
                // whatever it held before this call.
                return result;
            }

            // Row 0 is the header row taken from the Family row; its first cell is skipped because
            // the loop below starts at index 1.
            string[] firstRow = datas[0];
            // Two extra slots hold the fixed entries at indices 0 and 1, so there is room even if
            // every header cell gets a column. Because each added column's header is written at
            // the next j, columns appended here line up with headerText only if they land at
            // DataTable index 2 onward.
            this.headerText = new string[firstRow.Length + 2];

            // ヘッダーテキスト補正用変数
            int j = 0;

            // 先頭行は空欄
            this.headerText[j] = "";
            j++;

            // The fixed second entry always names the parent column in the current language,
            // whatever spelling the sheet used.
            if (this.isJapanese)
            {
                this.headerText[j] = "$親";
            }
            else
            {
                this.headerText[j] = "$PARENT";
            }
            j++;

            // 1番目の空セルを探す
            bool isFirstChildren = false;
            // Stays -1 when no Parent header exists; GetRowData then never skips a cell and leaves
            // the Parent column's value unset.
            int paretCol = -1;
            // Stops at the first blank header cell, so columns to its right are ignored even if
            // they hold data.
            for (int i = 1; i < firstRow.Length; i++)
            {
                string cell = firstRow[i];
                if (cell.Equals(""))
                {
                    break;
                }

                AbstractItem.ItemType type = GetItemType(cell);
                Type columnType = null;

                switch (type)
                {
                    // The first Parent header gets no column: its index is kept in paretCol, and
                    // GetRowData copies that cell into the column named Parent. Each later Parent
                    // header becomes an ordinary ItemParent column.
                    case AbstractItem.ItemType.Parent:
                        if (isFirstChildren)
                        {
                            columnType = typeof(ItemParent);
                        }
                        else
                        {
                            isFirstChildren = true;
                            paretCol = i;
                        }

                        this.existParet = true;
                        break;
                    case AbstractItem.ItemType.Dimension:
                        columnType = typeof(ItemDimension);
                        break;
                    case AbstractItem.ItemType.State:
                        columnType = typeof(ItemState);
                        break;
                    case AbstractItem.ItemType.Tolerance:
                        columnType = typeof(ItemTolerance);
                        break;
                    case AbstractItem.ItemType.PartNumber:
                        columnType = typeof(ItemPartNumber);
                        break;
                    case AbstractItem.ItemType.Color:
                        columnType = typeof(ItemColor);
                        break;
                    case AbstractItem.ItemType.Comment:
                        columnType = typeof(ItemComment);
                        break;
                    case AbstractItem.ItemType.Description:
                        columnType = typeof(ItemDescription);
                        break;
                    case AbstractItem.ItemType.Prp:
                        columnType = typeof(ItemPrp);
                        break;
                    // Headers of the Other type are still kept, as plain string columns.
                    case AbstractItem.ItemType.Other:
                        columnType = typeof(String);
                        break;
                    // Any other type adds neither a column nor a header entry.
                    default:
                        break;
                }

                if (columnType != null)
                {
                    // The added column gets a default generated name; only its DataType matters,
                    // because GetRowData chooses how to fill each column from it.
                    this.dt.Columns.Add();
                    this.dt.Columns[this.dt.Columns.Count - 1].DataType = columnType;
                    // headerText[j] is written together with the column so that both keep the same
                    // index.
                    this.headerText[j] = ConvertHeaderText(cell, type, this.isJapanese);
                    j++;
                }
            }

            // データを読込んで処理する
            for (int r = 1; r < datas.Count; r++)
            {
                // The first cell of each data row is the configuration name; rows whose first cell
                // was blank were already dropped while reading.
                designConfigNames.Add(datas[r][0].ToString());
                this.dt.Rows.Add(GetRowData(datas[r], paretCol));
            }

            // View表示を最適化
            this.swModel.ViewZoomtofit2();

            result = true;

            return result;
        }

        #endregion
        #region Private Method

        /// <summary>
        /// 設計表のデータを取得する。
        /// </summary>
        /// <returns>設計表の行ごとのセルテキスト</returns>
        private List<string[]> GetDasignTableData()
        {
            // Returns an empty list when the model has no design table or the Family cell is
            // missing or misplaced. Otherwise the first entry is the header row at sheet row 2,
            // and each later entry is a row whose first cell is filled.
            List<string[]> list = new List<string[]>();

            // 設計表がある場合
            if (this.swModel.Extension.HasDesignTable())
            {
                // 設計表を取得
                DesignTable swDesignTable = (DesignTable)this.swModel.GetDesignTable();

                Excel.Worksheet swSheet = null;
                Excel.Range fmlyRangeA1 = null;
                Excel.Range cellA = null;
                Excel.Range borderRange = null;
                Excel.Range boundRange = null;
                try
                {
                    // The feature is opened for editing so its flags can be read and changed;
                    // UpdateFeature then applies them before the sheet is opened.
                    swDesignTable.EditFeature();

                    // 上書き編集をOFFにしてないと、下で強制的にTrueにしてしまう。
                    this.updatable = swDesignTable.Updatable;

                    // コンフィグ設定ON時自動追加パラメータのセッキング値を退避
                    this.autoAddNewParams = swDesignTable.AutoAddNewParams;
                    this.autoAddNewConfigs = swDesignTable.AutoAddNewConfigs;

                    // Auto-add is turned off while the sheet is open for reading, and the values
                    // saved above are written back at the end.
                    swDesignTable.AutoAddNewParams = false;
                    swDesignTable.AutoAddNewConfigs = false;
                    swDesignTable.UpdateFeature();

                    // 設計表を編集モードで開く
                    swSheet = (Excel.Worksheet)swDesignTable.EditTable2(false);

                    // 数量ファミリーが存在しているかチェックする
                    try
                    {
                        // get_Range throws when the workbook has no name "Family", so the
                        // exception is turned into null and reported as a format error below.
                        fmlyRangeA1 = swSheet.get_Range("Family", Type.Missing);
                    }
                    catch
                    {
                        fmlyRangeA1 = null;
                    }

                    if (fmlyRangeA1 == null)
                    {
                        Message.ShowErrorMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_011);
                        this.errDgsnTbl = true;
                    }
                    else if (fmlyRangeA1.Row == 2 && fmlyRangeA1.Column == 1)
                    {
                        // A1セルを取得
                        cellA = (Excel.Range)swSheet.Cells[1, 1];

                        // アクティブなセルの有効範囲を取得
                        borderRange = cellA.CurrentRegion;
                        // Spans from A1 to the far corner of A1's current region, so the Rows,
                        // Columns and Cells indices used below equal sheet row and column numbers.
                        boundRange = swSheet.get_Range(cellA, borderRange);

                        // 読込み範囲の行・列の数を取得
                        Excel.Range rows = null;
                        Excel.Range columns = null;
                        try
                        {
                            rows = boundRange.Rows;
                            columns = boundRange.Columns;

                            // Fits the columns so that Text, which returns the cell as it is
                            // displayed, is not shortened by a column that is too narrow.
                            columns.AutoFit();

                            // Starts at the Family row (2), so row 1 is never read; rows.Count is
                            // the last sheet row of the region.
                            for (int i = fmlyRangeA1.Row; i <= rows.Count; i++)
                            {
                                Excel.Range item = null;
                                try
                                {
                                    item = (Excel.Range)boundRange.Cells[i, fmlyRangeA1.Column];
                                    // Rows with a blank first cell are skipped, but the Family row
                                    // itself is always kept as the header.
                                    if (item.Text.Equals("") && i != fmlyRangeA1.Row)
                                    {
                                        continue;
                                    }

                                    // Sized to columns.Count. Reading starts at column 1, so k
                                    // runs from 0 to columns.Count - 1 and every slot is filled.
                                    string[] rowCells = new string[columns.Count];
                                    int k = 0;
                                    for (int j = fmlyRangeA1.Column; j <= columns.Count; j++)
                                    {
                                        Excel.Range cell = null;
                                        try
                                        {
                                            cell = (Excel.Range)boundRange.Cells[i, j];
                                            rowCells[k] = (string)cell.Text;
                                            k++;
                                        }
                                        finally
                                        {
                                            // Each Range taken from Cells is released in its own
                                            // finally block, even when reading Text throws.
                                            if (cell != null)
                                                Marshal.ReleaseComObject(cell);
                                        }

                                    }

                                    list.Add(rowCells);
                                }
                                finally
                                {
                                    if (item != null)
                                        Marshal.ReleaseComObject(item);
                                }
                            }
                        }
                        finally
                        {
                            if (rows != null)
                                Marshal.ReleaseComObject(rows);
                            if (columns != null)
                                Marshal.ReleaseComObject(columns);
                        }
                    }
                    else
                    {
                        // Family exists but is not at A2; this is reported the same way as a
                        // missing name.
                        Message.ShowErrorMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_011);
                        this.errDgsnTbl = true;
                    }
                }
                finally
                {
                    // Released in the reverse order of acquisition, with the sheet last.
                    if (boundRange != null)
                        Marshal.ReleaseComObject(boundRange);
                    if (borderRange != null)
                        Marshal.ReleaseComObject(borderRange);
                    if (cellA != null)
                        Marshal.ReleaseComObject(cellA);
                    if (fmlyRangeA1 != null)
                        Marshal.ReleaseComObject(fmlyRangeA1);
                    if (swSheet != null)
                        Marshal.ReleaseComObject(swSheet);
                }

                swDesignTable.UpdateTable(3, true);

                // A second EditFeature/UpdateFeature pair writes back the flags saved before
                // reading. These lines run only when the try block above finished without an
                // exception escaping.
                swDesignTable.EditFeature();

                // 退避していたデータを戻す
                swDesignTable.Updatable = this.updatable;
                swDesignTable.AutoAddNewParams = this.autoAddNewParams;
                swDesignTable.AutoAddNewConfigs = this.autoAddNewConfigs;

                swDesignTable.UpdateFeature();
            }



            return list;
        }

        /// <summary>
        /// ヘッダーテキストを変換する。
        /// </summary>
        /// <param name="header">ヘッダーテキスト</param>
        /// <param name="type">項目種別</param>
        /// <param name="isJapanese">日本語の場合true</param>
        /// <returns>変換後のヘッダーテキスト</returns>
        private string ConvertHeaderText(string header, AbstractItem.ItemType type, bool isJapanese)
        {
            // Swaps the type keyword between English and Japanese. With isJapanese set, the
            // English keyword is matched upper-cased and replaced; otherwise the Japanese keyword
            // is replaced by the English one with no change of case. For example, "$color" becomes
            // "$色", and "$色" becomes "$COLOR".
            string rtn = "";
            switch (type)
            {
                // The Japanese branch upper-cases the whole header, so other lower-case text in it
                // changes too.
                case AbstractItem.ItemType.Parent:
                    if (isJapanese)
                    {
                        rtn = header.ToUpper().Replace("$PARENT".ToUpper(), "$親");
                    }
                    else
                    {
                        rtn = header.Replace("$親", "$PARENT");
                    }
                    break;
                // Only the part before the first '@' is upper-cased and translated, so the name
                // after it keeps its case: "$state@Boss-Extrude1" becomes "$状態@Boss-Extrude1".
                case AbstractItem.ItemType.State:
                    if (isJapanese)
                    {
                        string[] wk = header.Split("@".ToCharArray()[0]);
                        wk[0] = wk[0].ToUpper().Replace("$STATE".ToUpper(), "$状態");
                        rtn = string.Join("@", wk);
                    }
                    else
                    {
                        rtn = header.Replace("$状態", "$STATE");
                    }
                    break;
                case AbstractItem.ItemType.Tolerance:
                    if (isJapanese)
                    {
                        string[] wk = header.Split("@".ToCharArray()[0]);
                        wk[0] = wk[0].ToUpper().Replace("$TOLERANCE".ToUpper(), "$公差");
                        rtn = string.Join("@", wk);
                    }
                    else
                    {
                        rtn = header.Replace("$公差", "$TOLERANCE");
                    }
                    break;
                case AbstractItem.ItemType.PartNumber:
                    if (isJapanese)
                    {
                        rtn = header.ToUpper().Replace("$PARTNUMBER".ToUpper(), "$部品番号");
                    }
                    else
                    {
                        rtn = header.Replace("$部品番号", "$PARTNUMBER");
                    }
                    break;
                case AbstractItem.ItemType.Color:
                    if (isJapanese)
                    {
                        rtn = header.ToUpper().Replace("$COLOR".ToUpper(), "$色");
                    }
                    else
                    {
                        rtn = header.Replace("$色", "$COLOR");
                    }
                    break;
                case AbstractItem.ItemType.Comment:
                    if (isJapanese)
                    {
                        rtn = header.ToUpper().Replace("$COMMENT".ToUpper(), "$コメント");
                    }
                    else
                    {
                        rtn = header.Replace("$コメント", "$COMMENT");
                    }
                    break;
                case AbstractItem.ItemType.Description:
                    if (isJapanese)
                    {
                        rtn = header.ToUpper().Replace("$DESCRIPTION".ToUpper(), "$注記");
                    }
                    else
                    {
                        rtn = header.Replace("$注記", "$DESCRIPTION");
                    }
                    break;
                // Dimension, Prp and Other headers are returned unchanged.
                default:
                    rtn = header;
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// 設計表の1行分のセルから行データを作成する。
        /// </summary>
        /// <param name="cells">行のセルテキスト</param>
        /// <param name="paretCol">親情報の列</param>
        /// <returns>行データ</returns>
        private DataRow GetRowData(string[] cells, int paretCol)
        {
            // Walks the DataTable columns with i and the cell array with a separate cursor, col,
            // because the first Parent cell has no column and must be skipped. Example, with
            // columns [string, Parent, dimension, state], paretCol 1 and cells
            // ["Cfg2","Default","10","U"]: column 0 takes "Cfg2". Before column 1, col equals 1
            // and moves to 2, and the Parent column reads cells[1]. Column 2 then takes "10" and
            // column 3 takes "U".
            DataRow newRow = this.dt.NewRow();

            int col = 0;

            // Parent values are editable only on rows whose name is not a configuration already in
            // the model.
            bool isConfig = !IsModelConfig(cells[0]);

            // 列ごとに値を設定する
            for (int i = 0; i < this.dt.Columns.Count; i++)
            {
                // 罫線が引かれている場所は親子情報
                if (col == paretCol)
                {
                    // Checked once per column, before the cell for the current column is read.
                    col++;
                }


                if (this.dt.Columns[i].DataType.Equals(typeof(string)))
                {
                    newRow[i] = cells[col];
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemParent)))
                {
                    newRow[i] = new ItemParent(isJapanese, cells[0], this.modelConfigNames);
                    ((ItemParent)newRow[i]).IsEditable = isConfig;
                    // The column named Parent takes the saved first-Parent cell and does not move
                    // col; it keeps no value when the sheet has no Parent header.
                    if (this.dt.Columns[i].ColumnName.Equals("Parent"))
                    {
                        // 罫線の列を指定して値を取る
                        if (paretCol >= 0)
                        {
                            ((ItemParent)newRow[i]).Value = cells[paretCol];
                        }

                    }
                    else
                    {
                        ((ItemParent)newRow[i]).Value = cells[col];
                        col++;
                    }
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemDimension)))
                {
                    // dimensionTypes must contain every dimension header, or the indexer throws
                    // KeyNotFoundException.
                    newRow[i] = new ItemDimension(isJapanese, headerText[i],
                        dimensionTypes[headerText[i]], unitType, linearUnitType);

                    string val = cells[col];
                    // 度の場合は、単位の値を変換して表示する

                    if (!val.Equals("") && dimensionTypes[headerText[i]] == 1)
                    {
                        double dVal;
                        // Blank cells skip this step. For angular headers, InputCheck is given the
                        // angle unit shifted by one, and the converted double replaces the cell
                        // text in its default string form.
                        InputCheck.DataConvertAngleForStr((int)(this.angleUnitType + 1), val, 1, out dVal);
                        val = dVal.ToString();
                    }
                    ((ItemDimension)newRow[i]).Value = val;
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemState)))
                {
                    newRow[i] = new ItemState(isJapanese, headerText[i]);
                    ((ItemState)newRow[i]).Value = cells[col];
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemTolerance)))
                {
                    newRow[i] = new ItemTolerance(isJapanese, headerText[i]);
                    ((ItemTolerance)newRow[i]).Value = cells[col];
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemPartNumber)))
                {
                    newRow[i] = new ItemPartNumber(isJapanese);
                    ((ItemPartNumber)newRow[i]).Value = cells[col];
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemColor)))
                {
                    newRow[i] = new ItemColor(isJapanese);
                    ((ItemColor)newRow[i]).Value = cells[col];
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemComment)))
                {
                    newRow[i] = new ItemComment(isJapanese);
                    ((ItemComment)newRow[i]).Value = cells[col];
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemDescription)))
                {
                    newRow[i] = new ItemDescription(isJapanese);
                    ((ItemDescription)newRow[i]).Value = cells[col];
                    col++;
                }
                else if (this.dt.Columns[i].DataType.Equals(typeof(ItemPrp)))
                {
                    // The property's item type is looked up from the model for each row, using
                    // that row's configuration name and the header.
                    newRow[i] = new ItemPrp(isJapanese, headerText[i],
                        ItemPrp.GetPrpType(this.swModel, cells[0], headerText[i]));
                    ((ItemPrp)newRow[i]).Value = cells[col];
                    col++;
                }

            }

            return newRow;
        }

        /// <summary>
        /// 引数のコンフィグ名がベースのモデルのコンフィグ名かどうか
        /// </summary>
        /// <param name="configName">コンフィグ名</param>
        /// <returns>モデルのコンフィグ名の場合true</returns>
        private bool IsModelConfig(string configName)
        {
            // True when GetConfigurationByName finds a configuration of this name in the model.
            bool rtn = false;

            if (this.swModel.GetConfigurationByName(configName) != null)
            {
                rtn = true;
            }

            return rtn;
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// 設計表ヘッダーテキスト取得
        /// </summary>
        public string[] HeaderText
        {
            // Null until Read gets past its empty-table check.
            get { return this.headerText; }
        }

        /// <summary>
        /// 親情報あり。
        /// </summary>
        public bool ExistParent
        {
            get { return this.existParet; }
        }

        /// <summary>
        /// 設計表の形式が異常の場合true、正常の場合false
        /// </summary>
        public bool IsErrorDesignTable
        {
            get { return this.errDgsnTbl; }
        }

        /// <summary>
        /// 上書き設定ONの場合はtrue、OFFの場合false
        /// </summary>
        public bool Updatable
        {
            // The value saved from the table before reading; true when the model has no design
            // table.
            get { return this.updatable; }
        }

        /// <summary>
        /// コンフィグ設定ON時自動追加パラメータ
        /// </summary>
        public bool AutoAddNewParams
        {
            // The original setting captured before it was switched off; false when no design table
            // was read.
            get { return this.autoAddNewParams; }            
        }

        /// <summary>
        /// コンフィグ設定ON時パラメータ自動追加
        /// </summary>
        public bool AutoAddNewConfigs
        {
            get { return this.autoAddNewConfigs; }
            
        }

        /// <summary>
        /// 設計表のコンフィグ名。
        /// </summary>
        public List<string> DesignConfigNames
        {
            // Null before Read; each call creates a new list holding the first cell of every data
            // row.
            get { return this.designConfigNames; }
        }

        #endregion

    }
}
