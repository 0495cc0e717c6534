/*
 * Typed DataSet with a single table of rename entries. The table overrides the row factory methods
 * so that rows are TRFListRow objects, whose properties read and write columns by name. ClmInfo is
 * the only column that can never be empty, and ClmNewFileName is the only one whose setter turns
 * null into DBNull.
 */
using System;
using System.Data;

namespace BRIVIMEX.ES.SWAT.RenameFiles
{
    /// <summary>
    /// 名前変更一覧の型付きデータセット(RenameFiles.xml に保存する)
    /// </summary>
    public partial class DsRF : DataSet
    {
        private TRFListDataTable tableTRFList;

        public DsRF()
        {
            this.DataSetName = "DsRF";
            // DataSetName and Namespace give the root element name and the namespace used for XML
            // reading and writing.
            this.Namespace = "http://tempuri.org/DsRF.xsd";
            this.tableTRFList = new TRFListDataTable();
            this.Tables.Add(this.tableTRFList);
        }

        public TRFListDataTable TRFList
        {
            get { return this.tableTRFList; }
        }

        /// <summary>
        /// 一覧テーブル(列の順番はグリッドの CLM_* と同じ)
        /// </summary>
        public partial class TRFListDataTable : TypedTableBase<TRFListRow>
        {
            public TRFListDataTable()
            {
                // There is no primary key, so identical rows may be added.
                this.TableName = "TRFList";
                this.Columns.Add("ClmPartName", typeof(string));
                this.Columns.Add("ClmFilePath", typeof(string));
                this.Columns.Add("ClmFileName", typeof(string));
                this.Columns.Add("ClmNewFileName", typeof(string));
                DataColumn info = this.Columns.Add("ClmInfo", typeof(int));
                // Because of the not-null rule and the default of 0, a new row already holds 0 and
                // the ClmInfo getter never meets DBNull.
                info.AllowDBNull = false;
                info.DefaultValue = 0;
            }

            public TRFListRow NewTRFListRow()
            {
                // The cast holds because NewRowFromBuilder creates TRFListRow instances.
                return (TRFListRow)this.NewRow();
            }

            public void AddTRFListRow(TRFListRow row)
            {
                // Rows.Add appends the row at the end and enforces the not-null rule on ClmInfo.
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new TRFListDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TRFListRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TRFListRow);
            }
        }

        public partial class TRFListRow : DataRow
        {
            internal TRFListRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string ClmPartName
            {
                // The string getters cast directly and throw if the cell is DBNull, which is what
                // a new row holds until the column is set.
                get { return (string)this["ClmPartName"]; }
                set { this["ClmPartName"] = value; }
            }

            public string ClmFilePath
            {
                get { return (string)this["ClmFilePath"]; }
                set { this["ClmFilePath"] = value; }
            }

            public string ClmFileName
            {
                get { return (string)this["ClmFileName"]; }
                set { this["ClmFileName"] = value; }
            }

            public string ClmNewFileName
            {
                get { return (string)this["ClmNewFileName"]; }
                // Assigning null stores DBNull, so the entry can be cleared; read it back only
                // after IsClmNewFileNameNull returns false.
                set { this["ClmNewFileName"] = (object)value ?? DBNull.Value; }
            }

            public int ClmInfo
            {
                get { return (int)this["ClmInfo"]; }
                set { this["ClmInfo"] = value; }
            }

            public bool IsClmNewFileNameNull()
            {
                return this.IsNull("ClmNewFileName");
            }
        }
    }
}
