/*
 * Rebuilds a model's design table and fills its worksheet from a DataTable. Write first calls
 * NewDesignTable, which deletes any existing table, inserts a fresh one and applies the Updatable,
 * AutoAddNewParams and AutoAddNewConfigs values. These must therefore be set before Write. It then
 * opens the sheet, finds the cell named "Family", and writes parameter names across its row and
 * data rows beneath it. Parent columns are skipped when omitParent is set, and angle dimensions
 * are converted. Columns are auto-fitted last, and each Excel COM object taken is released in
 * finally blocks.
 */
using BRIVIMEX.ES.SWAT.Common;
using Microsoft.VisualBasic;
using SolidWorks.Interop.sldworks;
using System;
using System.Data;
using System.Reflection;
using Marshal = BRIVIMEX.ES.SWAT.DesignTableEditSupport.ComObjectRelease;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    internal class WriteDesignTable
    {
        public bool Updatable
        {
            set
            {
                this.updatable = value;
            }
        }

        public bool AutoAddNewParams
        {
            set
            {
                this.autoAddNewParams = value;
            }
        }

        public bool AutoAddNewConfigs
        {
            set
            {
                this.autoAddNewConfigs = value;
            }
        }

        /// <summary>
        /// Only stores references. The DataTable and name array are read later, during Write.
        /// ItemNames is expected to line up index-for-index with dt's columns, and index 0 is the
        /// column written under the Family cell.
        /// </summary>
        public WriteDesignTable(ModelDoc2 _swModel, DataTable _dt, string[] _ItemNames, bool _omitParent, int _angleUnitType)
        {
            this.swModel = _swModel;
            this.dt = _dt;
            this.ItemNames = _ItemNames;
            this.omitParent = _omitParent;
            this.angleUnitType = _angleUnitType;
        }

        public bool Write()
        {
            // Created before the try, so a failure while deleting or inserting the table
            // propagates with no Excel objects yet held.
            DesignTable designTable = this.NewDesignTable();
            Microsoft.Office.Interop.Excel.Worksheet worksheet = null;
            Microsoft.Office.Interop.Excel.Range range = null;
            Microsoft.Office.Interop.Excel.Range range2 = null;
            bool result;
            try
            {
                // Passing false to EditTable2 is what opens the sheet for writing. Every cell
                // written below goes through this worksheet's Cells collection.
                worksheet = (Microsoft.Office.Interop.Excel.Worksheet)designTable.EditTable2(false);
                range = worksheet.Cells;
                try
                {
                    // A sheet without a range named "Family" makes the indexer throw. That case is
                    // turned into null so the writing block is skipped, and Write still returns
                    // true.
                    range2 = worksheet.Range["Family", Missing.Value];
                }
                catch
                {
                    range2 = null;
                }
                if (range2 != null)
                {
                    int num = 0;
                    // Headers start at index 1 and go one column right of Family. For example,
                    // with Family at B2 and names {"Name","D1","$PARENT","D2"} and omitParent set,
                    // D1 goes to C2 and D2 goes to D2; num counts only the columns actually
                    // written.
                    for (int i = 1; i < this.ItemNames.Length; i++)
                    {
                        if (!this.omitParent || (!this.ItemNames[i].Equals("$親") && !this.ItemNames[i].Equals("$PARENT")))
                        {
                            Microsoft.Office.Interop.Excel.Range range3 = null;
                            try
                            {
                                range3 = (Microsoft.Office.Interop.Excel.Range)range[range2.Row, range2.Column + 1 + num];
                                range3.Value2 = this.ItemNames[i];
                            }
                            finally
                            {
                                if (range3 != null)
                                {
                                    Marshal.ReleaseComObject(range3);
                                }
                            }
                            num++;
                        }
                    }
                    for (int j = 0; j < this.dt.Rows.Count; j++)
                    {
                        DataRow dataRow = this.dt.Rows[j];
                        int num2 = 0;
                        // Data starts at column 0 in the Family column itself, so with the names
                        // above, row j=0 writes k=0 to B3, k=1 to C3, skips k=2 and writes k=3 to
                        // D3.
                        for (int k = 0; k < this.dt.Columns.Count; k++)
                        {
                            if (!this.omitParent || (!this.ItemNames[k].Equals("$親") && !this.ItemNames[k].Equals("$PARENT")))
                            {
                                Microsoft.Office.Interop.Excel.Range range4 = null;
                                try
                                {
                                    range4 = (Microsoft.Office.Interop.Excel.Range)range[range2.Row + 1 + j, range2.Column + num2];
                                    string text = dataRow[k].ToString();
                                    // Only non-empty cells whose value is an ItemDimension with
                                    // DimensionType 1 are converted. Empty strings are written as
                                    // they are.
                                    if (!text.Equals("") && dataRow[k].GetType().Equals(typeof(ItemDimension)) && ((ItemDimension)dataRow[k]).DimensionType == 1)
                                    {
                                        double num3;
                                        // The stored angle unit type is shifted by one before the
                                        // call, and the converted number replaces the text.
                                        InputCheck.DataConvertAngleForStr(1, text, this.angleUnitType + 1, out num3);
                                        text = num3.ToString();
                                    }
                                    range4.Value2 = text;
                                }
                                finally
                                {
                                    if (range4 != null)
                                    {
                                        Marshal.ReleaseComObject(range4);
                                    }
                                }
                                num2++;
                            }
                        }
                    }
                    Microsoft.Office.Interop.Excel.Range range5 = null;
                    Microsoft.Office.Interop.Excel.Range range6 = null;
                    Microsoft.Office.Interop.Excel.Range range7 = null;
                    try
                    {
                        range5 = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[1, 1];
                        range6 = range5.CurrentRegion;
                        // The range spans from A1 to the current region around A1, so column
                        // widths fit everything just written when it is contiguous with A1.
                        range7 = worksheet.Range[range5, range6];
                        Microsoft.Office.Interop.Excel.Range range8 = null;
                        try
                        {
                            range8 = range7.Columns;
                            range8.AutoFit();
                        }
                        finally
                        {
                            if (range8 != null)
                            {
                                Marshal.ReleaseComObject(range8);
                            }
                        }
                    }
                    finally
                    {
                        if (range7 != null)
                        {
                            Marshal.ReleaseComObject(range7);
                        }
                        if (range6 != null)
                        {
                            Marshal.ReleaseComObject(range6);
                        }
                        if (range5 != null)
                        {
                            Marshal.ReleaseComObject(range5);
                        }
                    }
                }
                result = true;
            }
            finally
            {
                // Objects are released in reverse order of acquisition. Each is checked for null
                // because any step above may have thrown before assigning it.
                if (range2 != null)
                {
                    Marshal.ReleaseComObject(range2);
                }
                if (range != null)
                {
                    Marshal.ReleaseComObject(range);
                }
                if (worksheet != null)
                {
                    Marshal.ReleaseComObject(worksheet);
                }
            }
            return result;
        }

        private DesignTable NewDesignTable()
        {
            this.DeleteDesignTable();
            // DeleteDesignTable has already run, so the new table replaces any previous one
            // instead of sitting beside it.
            this.swModel.InsertFamilyTableNew();
            DesignTable designTable = (DesignTable)this.swModel.GetDesignTable();
            // The option changes are made between EditFeature and UpdateFeature, so they are
            // applied to the feature as one edit.
            designTable.EditFeature();
            designTable.Updatable = this.updatable;
            designTable.AutoAddNewParams = this.autoAddNewParams;
            designTable.AutoAddNewConfigs = this.autoAddNewConfigs;
            designTable.UpdateFeature();
            return designTable;
        }

        private void DeleteDesignTable()
        {
            // Deletion is only attempted when a table exists, so models without one go straight to
            // insertion.
            if (this.swModel.Extension.HasDesignTable())
            {
                this.swModel.DeleteDesignTable();
            }
        }

        private ModelDoc2 swModel;

        private DataTable dt;

        private string[] ItemNames;

        private bool omitParent;

        private int angleUnitType;

        private bool autoAddNewParams;

        private bool autoAddNewConfigs;

        /// <summary>
        /// Defaults to true, while both auto-add options default to false unless set through their
        /// setters.
        /// </summary>
        private bool updatable = true;
    }
}
