/*
 * Typed DataSet holding hole kinds and colouring rules in two tables, TTYPE and TFILTER. Each
 * table overrides the row factory methods so that NewRow and Rows hold the typed row classes,
 * whose properties read and write columns by name. TFILTER keeps its rules consistent by itself,
 * through an auto-numbered primary key and a unique constraint across the kind column and the six
 * range columns.
 */
using System;
using System.Data;

namespace BRIVIMEX.ES.SWAT.HoleColoring
{
    /// <summary>
    /// 穴の種類と色付けルールの型付きデータセット(HoleColoring.xml に保存する)
    /// </summary>
    public partial class DsHole : DataSet
    {
        private TTYPEDataTable tableTTYPE;
        private TFILTERDataTable tableTFILTER;

        public DsHole()
        {
            // DataSetName and Namespace set the root element name and the namespace used when the
            // set is written to or read from XML.
            this.DataSetName = "DsHole";
            this.Namespace = "http://tempuri.org/DsHole.xsd";
            this.tableTTYPE = new TTYPEDataTable();
            this.tableTFILTER = new TFILTERDataTable();
            // Tables are added with TTYPE first and can be reached through both the typed
            // properties and Tables.
            this.Tables.Add(this.tableTTYPE);
            this.Tables.Add(this.tableTFILTER);
        }

        public TTYPEDataTable TTYPE
        {
            get { return this.tableTTYPE; }
        }

        public TFILTERDataTable TFILTER
        {
            get { return this.tableTFILTER; }
        }

        /// <summary>
        /// 穴の種類(id は clsHoleTypeInfo.HoleKinds_e の値)
        /// </summary>
        public partial class TTYPEDataTable : TypedTableBase<TTYPERow>
        {
            public TTYPEDataTable()
            {
                this.TableName = "TTYPE";
                // No primary key or constraint is set here, so duplicate ids are accepted in this
                // table.
                this.Columns.Add("id", typeof(int));
                this.Columns.Add("Name", typeof(string));
            }

            public TTYPERow NewTTYPERow()
            {
                // The cast succeeds because NewRowFromBuilder makes every new row a TTYPERow.
                return (TTYPERow)this.NewRow();
            }

            protected override DataTable CreateInstance()
            {
                // Used when the table is cloned, so the copy is again a TTYPEDataTable.
                return new TTYPEDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TTYPERow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TTYPERow);
            }
        }

        /// <summary>
        /// 色付けルール。id は 1 からの連番(並べ替えで一時的に 0 を使う)。
        /// 同じ種類・範囲のルールは一意制約で重複とする(ConstraintException)。
        /// </summary>
        public partial class TFILTERDataTable : TypedTableBase<TFILTERRow>
        {
            /// <summary>
            /// This order fixes both the column order after Type_Name and the column order inside
            /// the unique constraint.
            /// </summary>
            private static readonly string[] RANGES = { "Dia_s", "Dia_e", "BoreDia_s", "BoreDia_e", "BoreDepth_s", "BoreDepth_e" };

            public TFILTERDataTable()
            {
                this.TableName = "TFILTER";
                DataColumn id = this.Columns.Add("id", typeof(int));
                // New rows get ids 1, 2, 3 in order of creation because the default step is 1; the
                // primary key lets FindByid work and rejects a repeated id.
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                this.PrimaryKey = new[] { id };
                // Seven entries: Type_id at index 0 and the six range columns at 1 to 6. Type_Name
                // and Color are left out, so two rules that differ only in name or colour still
                // count as duplicates.
                DataColumn[] rule = new DataColumn[RANGES.Length + 1];
                rule[0] = this.Columns.Add("Type_id", typeof(int));
                this.Columns.Add("Type_Name", typeof(string));
                for (int i = 0; i < RANGES.Length; i++)
                {
                    rule[i + 1] = this.Columns.Add(RANGES[i], typeof(double));
                }
                this.Columns.Add("Color", typeof(string));
                // Checked when a row is added and when its rule columns change, so an edit that
                // turns one rule into a copy of another also throws.
                this.Constraints.Add(new UniqueConstraint(rule));
            }

            public TFILTERRow NewTFILTERRow()
            {
                return (TFILTERRow)this.NewRow();
            }

            public void AddTFILTERRow(TFILTERRow row)
            {
                this.Rows.Add(row);
            }

            public TFILTERRow FindByid(int id)
            {
                // Rows.Find searches by the primary key and yields null when no row has that id,
                // so callers must handle null.
                return (TFILTERRow)this.Rows.Find(id);
            }

            protected override DataTable CreateInstance()
            {
                return new TFILTERDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TFILTERRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TFILTERRow);
            }
        }

        public partial class TTYPERow : DataRow
        {
            internal TTYPERow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// The property casts throw InvalidCastException if the cell holds DBNull.
            /// </summary>
            public int id
            {
                get { return (int)this["id"]; }
                set { this["id"] = value; }
            }

            public string Name
            {
                get { return (string)this["Name"]; }
                set { this["Name"] = value; }
            }
        }

        public partial class TFILTERRow : DataRow
        {
            internal TFILTERRow(DataRowBuilder rb) : base(rb)
            {
            }

            public int id
            {
                get { return (int)this["id"]; }
                set { this["id"] = value; }
            }

            public int Type_id
            {
                get { return (int)this["Type_id"]; }
                set { this["Type_id"] = value; }
            }

            public string Type_Name
            {
                get { return (string)this["Type_Name"]; }
                set { this["Type_Name"] = value; }
            }

            public double Dia_s
            {
                // Range cells may hold DBNull, and reading the property then throws on the cast,
                // so check the matching IsXxxNull method first.
                get { return (double)this["Dia_s"]; }
                set { this["Dia_s"] = value; }
            }

            public double Dia_e
            {
                get { return (double)this["Dia_e"]; }
                set { this["Dia_e"] = value; }
            }

            public double BoreDia_s
            {
                get { return (double)this["BoreDia_s"]; }
                set { this["BoreDia_s"] = value; }
            }

            public double BoreDia_e
            {
                get { return (double)this["BoreDia_e"]; }
                set { this["BoreDia_e"] = value; }
            }

            public double BoreDepth_s
            {
                get { return (double)this["BoreDepth_s"]; }
                set { this["BoreDepth_s"] = value; }
            }

            public double BoreDepth_e
            {
                get { return (double)this["BoreDepth_e"]; }
                set { this["BoreDepth_e"] = value; }
            }

            public string Color
            {
                get { return (string)this["Color"]; }
                set { this["Color"] = value; }
            }

            /// <summary>
            /// Null tests exist only for the six range columns; the other columns have no such
            /// helper.
            /// </summary>
            public bool IsDia_sNull() { return this.IsNull("Dia_s"); }
            public bool IsDia_eNull() { return this.IsNull("Dia_e"); }
            public bool IsBoreDia_sNull() { return this.IsNull("BoreDia_s"); }
            public bool IsBoreDia_eNull() { return this.IsNull("BoreDia_e"); }
            public bool IsBoreDepth_sNull() { return this.IsNull("BoreDepth_s"); }
            public bool IsBoreDepth_eNull() { return this.IsNull("BoreDepth_e"); }
            /// <summary>
            /// Setting a range to DBNull clears it; the plain setters take only a double and cannot
            /// store null.
            /// </summary>
            public void SetDia_sNull() { this["Dia_s"] = DBNull.Value; }
            public void SetDia_eNull() { this["Dia_e"] = DBNull.Value; }
            public void SetBoreDia_sNull() { this["BoreDia_s"] = DBNull.Value; }
            public void SetBoreDia_eNull() { this["BoreDia_e"] = DBNull.Value; }
            public void SetBoreDepth_sNull() { this["BoreDepth_s"] = DBNull.Value; }
            public void SetBoreDepth_eNull() { this["BoreDepth_e"] = DBNull.Value; }
        }
    }
}
