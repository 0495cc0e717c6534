/*
 * Shows the design table of the active SolidWorks part in a DataGridView bound to a DataTable and
 * lets the user edit it before writing it back. The constructor captures the part, its
 * configuration names and its unit preferences. Load builds the two fixed columns (configuration
 * name, then ItemParent), lets ReadDesignTable add one typed item column per table item, and fills
 * the rows. The add, delete and bulk-edit buttons change the DataTable directly or open per-cell
 * editors through the double-click handler. Save hands the table, narrowed headers and the flags
 * read at load to WriteDesignTable; every close path unhooks the part's DestroyNotify handler and
 * raises CommandFinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using BRIVIMEX.ES.SWAT.Common;
using System.Data;
using Microsoft.VisualBasic;
using BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties;
using Message = BRIVIMEX.ES.SWAT.Common.Message;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public partial class DesignTableEdit : Form
    {
        /// <summary>
        /// Raised from FormClosed through OnCommandFinished, so subscribers hear about every close:
        /// Save, Cancel, destruction of the part, or the load-error close in Paint.
        /// </summary>
        public event CommandFinishedEventHandler CommandFinished;

        public const string BASE_CELL_NAME = "Family";
        /// <summary>
        /// First DataTable column, typed string; ais_Committed reads it as row[0], and the string
        /// type is how the loops tell it apart from the AbstractItem columns.
        /// </summary>
        private const string CONFIG_COLUMN_NAME = "ConfigName";
        /// <summary>
        /// Second DataTable column, typed ItemParent; deleting it from the grid only hides it, so
        /// it stays at index 1 and loops that start at index 2 skip it.
        /// </summary>
        public const string PARENT_COLUMN_NAME = "Parent";

        /// <summary>
        /// Checked before a row is added by btnAddConfig_Click or AddDesignConfFromModel; with 50
        /// rows present the next add only shows a warning.
        /// </summary>
        private const int MAX_ROW_COUNT = 50; //行数上限
        /// <summary>
        /// Compared with the item-column count: grid columns minus ConfigName, and minus Parent too
        /// while it is hidden. With Parent visible, 255 grid columns give 254, which already blocks
        /// a new column.
        /// </summary>
        private const int MAX_COL_COUNT = 254; //列数上限
        private const int DEFAULT_COL_WIDTH = 180;

        private SldWorks swApp; //SolidWorksアプリケーション

        /// <summary>
        /// Chooses the "$親" or "$PARENT" header and is passed to every item constructor, so labels
        /// follow the UI culture.
        /// </summary>
        private bool isJapanese = false;
        /// <summary>
        /// Snapshot of the model's configurations taken in the constructor; ais_Committed passes it
        /// to GetValue3 and IsSuppressed2 and then finds each row's array index by its position in
        /// this list.
        /// </summary>
        private List<string> modelConfigNames;

        private ModelDoc2 swModel; //SolidWorks ドキュメントオブジェクト
        private PartDoc swPart;
        private int unitType;     //単位種類
        private int linearUnitType; //長さ単位の単位系(SolidWorks.Interop.swconst.swLengthUnit_e相当):Masterがデフォルト値
        private int angleUnitType;  //角度単位の単位系(SolidWorks.Interop.swconst.swPlaneAngleUnit_e相当):Default値
        /// <summary>
        /// Keyed by column header; passed to ReadDesignTable and extended in ais_Committed. New
        /// rows look up each dimension column by its header with the indexer, which throws
        /// KeyNotFoundException when the header has no entry.
        /// </summary>
        private Dictionary<string, int> dimensionTypes;  //ディメンションの寸法タイプ
        /// <summary>
        /// Set in Load when the table cannot be read; Paint then closes the form.
        /// </summary>
        private bool hasLoadingErr = false;

        /// <summary>
        /// These three flags are copied from ReadDesignTable after load and passed unchanged to
        /// WriteDesignTable on save; nothing in this form changes them.
        /// </summary>
        private bool updatable = true;
        private bool autoAddNewParams = false;
        private bool autoAddNewConfigs = false;

        /// <summary>
        /// アクティブな部品の設計表を編集する画面
        /// </summary>
        public DesignTableEdit(SldWorks _swApp)
        {
            // Controls must exist before the rest of the constructor and before Load touches
            // dgvDesignTable.
            InitializeComponent();

            swApp = _swApp;
            // The cast to PartDoc expects the active document to be a part; any other document
            // type makes the cast throw.
            swModel = (ModelDoc2)swApp.ActiveDoc;
            swPart = (PartDoc)swModel;
            // Lets closing the part close this form; FormClosed removes the handler again.
            swPart.DestroyNotify += new DPartDocEvents_DestroyNotifyEventHandler(swPart_DestroyNotify);
            modelConfigNames = GetConfigNames(swModel);
            dimensionTypes = new Dictionary<string, int>();
            // Only a two-letter language name of "ja" selects Japanese labels.
            isJapanese = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja";
            // Unit preferences are read once here; a change made in the model while the form is
            // open is not picked up by new cells.
            unitType = swModel.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitSystem);
            linearUnitType = swModel.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsLinear);
            angleUnitType = swModel.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsAngular);
        }

        // 閉じたとき、パートのイベントを外してコマンドの終了を通知する
        private void DesignTableEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate for the same method on the same instance removes the earlier
            // subscription, because delegates are compared by target and method.
            swPart.DestroyNotify -= new DPartDocEvents_DestroyNotifyEventHandler(swPart_DestroyNotify);
            OnCommandFinished(e);
        }


        #region Windows.FormsView events

        // パートが削除されたとき「閉じる」
        private int swPart_DestroyNotify()
        {
            // Close raises FormClosed, which unhooks this handler and raises CommandFinished.
            this.Close();
            return 0;
        }

        private void DesignTableEdit_Load(object sender, EventArgs e)
        {
            // Only the two fixed columns are created here; ReadDesignTable adds the item columns
            // and rows after them.
            DataTable dt = new DataTable();
            dt.Columns.Add(DesignTableEdit.CONFIG_COLUMN_NAME);
            dt.Columns[CONFIG_COLUMN_NAME].DataType = typeof(string);
            dt.Columns.Add(PARENT_COLUMN_NAME);
            // Typing the column as ItemParent is how the delete and child-search code find Parent
            // columns by DataType.
            dt.Columns[PARENT_COLUMN_NAME].DataType = typeof(ItemParent);

            // The reader receives the shared dimensionTypes dictionary and the model configuration
            // list together with the empty table.
            ReadDesignTable rdt = new ReadDesignTable(this.swModel, dt, unitType, linearUnitType, angleUnitType, isJapanese, this.modelConfigNames, this.dimensionTypes);
            // Read and IsErrorDesignTable are separate: a failed read without the error flag still
            // binds the grid, hides Parent and leaves default headers.
            bool isSucceeded = rdt.Read();
            if (rdt.IsErrorDesignTable)
            {
                hasLoadingErr = true;
                // The form is left unbound and is closed on the first Paint instead of here.
                return;
            }
            // Binding creates one grid column per DataTable column in the same order, which later
            // index-based code relies on.
            this.dgvDesignTable.DataSource = dt;
            this.updatable = rdt.Updatable;
            this.autoAddNewParams = rdt.AutoAddNewParams;
            this.autoAddNewConfigs = rdt.AutoAddNewConfigs;

            // ConfigNameの設定
            dgvDesignTable.Columns[CONFIG_COLUMN_NAME].HeaderText = "";
            // Keeps the configuration names visible while scrolling through many item columns.
            dgvDesignTable.Columns[CONFIG_COLUMN_NAME].Frozen = true; //ConfigNameのみ列固定
            dgvDesignTable.Columns[CONFIG_COLUMN_NAME].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dgvDesignTable.Columns[CONFIG_COLUMN_NAME].SortMode = DataGridViewColumnSortMode.NotSortable;


            // 「親」欄の設定
            if (isSucceeded && rdt.ExistParent)
            {
                // Parent is shown only when the read succeeded and the table has parent data.
                dgvDesignTable.Columns[PARENT_COLUMN_NAME].Visible = true;
            }
            else
            {
                dgvDesignTable.Columns[PARENT_COLUMN_NAME].Visible = false;
            }
            if (isJapanese)
            {
                dgvDesignTable.Columns[PARENT_COLUMN_NAME].HeaderText = "$親";
            }
            else
            {
                // Header text is used by GetItemList to recognise the Parent column in either
                // language.
                dgvDesignTable.Columns[PARENT_COLUMN_NAME].HeaderText = "$PARENT";
            }
            dgvDesignTable.Columns[PARENT_COLUMN_NAME].SortMode = DataGridViewColumnSortMode.NotSortable;

            // 見出しテキストの設定
            if (isSucceeded)
            {
                string[] strList = rdt.HeaderText;
                // HeaderText is indexed by grid column index, so the array must be at least as
                // long as the column count; the loop starts after Parent because the first two
                // headers are set above.
                for (int i = dgvDesignTable.Columns[PARENT_COLUMN_NAME].Index + 1; i < dgvDesignTable.Columns.Count; i++)
                {
                    dgvDesignTable.Columns[i].HeaderText = strList[i];
                    dgvDesignTable.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // Grays the string column and every cell whose item is not editable.
                SetReadOnlyCellBackColor();
            }


            //モデルのコンフィグー覧に存在するが、設計表に登録されていないコンフィグがあれば、結果を表示させるか確認した上で表示させる
            List<string> notIncludeConfigOfDesignConfigList = new List<string>();
            // Collects model configurations that have no row in the design table, compared with
            // the case-sensitive Contains of the list.
            foreach (string conf in modelConfigNames)
            {
                if (!rdt.DesignConfigNames.Contains(conf))
                {
                    notIncludeConfigOfDesignConfigList.Add(conf);
                }
            }
            // The question is asked only when at least one configuration is missing; on Yes each
            // is appended as a row.
            if (notIncludeConfigOfDesignConfigList.Count > 0
                && (Message.ShowYesNoMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_019)) == DialogResult.Yes)
            {
                foreach (string conf in notIncludeConfigOfDesignConfigList)
                {
                    // Once the row limit is reached, each remaining configuration only produces a
                    // warning.
                    AddDesignConfFromModel(rdt.DesignConfigNames, conf);
                }
                isSucceeded = true;
            }
        }

        /// <summary>
        /// 表示処理が発生した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DesignTableEdit_Paint(object sender, PaintEventArgs e)
        {
            //表示されたタイミングでFormを閉じる。Foo_Loadで既に閉じているとエラーが発生する。
            if (hasLoadingErr)
            {
                // Closing here rather than in Load follows the existing note; hasLoadingErr is
                // never cleared, so any later Paint would close again.
                this.Close();
            }
        }

        #region Raise event
        protected void OnCommandFinished(EventArgs e)
        {
            // Without subscribers the event is null and nothing is raised.
            if (CommandFinished != null)
            {
                CommandFinished(this, e);
            }
        }
        #endregion

        #endregion Windows.FormsViewEvent

        #region 処理ボタン

        // 保存する
        private void btnSave_Click(object sender, EventArgs e)
        {
            // コンフィグがない場合は書き込みを行わない
            DataTable dt = (DataTable)this.dgvDesignTable.DataSource;
            // With no rows a warning is shown, nothing is written and the form stays open.
            if (dt.Rows.Count == 0)
            {
                Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_020);
                return;
            }

            //リストの塊をstring[]に変換していく
            string[] headerText = new string[dgvDesignTable.ColumnCount];
            foreach (DataGridViewColumn col in dgvDesignTable.Columns)
            {
                // Narrow conversion with locale ID 1041 turns full-width characters into
                // half-width ones, so a header typed as "Ｄ１" is stored as "D1"; the array index
                // equals the grid column index, ConfigName and Parent included.
                headerText[col.Index] = Strings.StrConv(col.HeaderText, Microsoft.VisualBasic.VbStrConv.Narrow, 1041); //半角変換して格納
            }

            // The fourth argument is true while Parent is hidden.
            WriteDesignTable wdt = new WriteDesignTable(this.swModel, dt, headerText, !dgvDesignTable.Columns[PARENT_COLUMN_NAME].Visible, angleUnitType);

            //追加された情報をセット
            wdt.Updatable = updatable;
            // Only the flags read at load are passed on; the write happens next, then the form
            // closes.
            wdt.AutoAddNewParams = autoAddNewParams;
            wdt.AutoAddNewConfigs = autoAddNewConfigs;
            //更新を行う
            wdt.Write();

            // 表を閉じる
            this.Close();
        }

        // キャンセルする
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // 表を閉じる
            this.Close();
        }

        // 行を追加する
        private void btnAddConfig_Click(object sender, EventArgs e)
        {
            // Same row limit as AddDesignConfFromModel, counted on the grid rows.
            if (dgvDesignTable.RowCount >= DesignTableEdit.MAX_ROW_COUNT)
            {
                Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_021 + DesignTableEdit.MAX_ROW_COUNT.ToString() + Resources.MSG_022);
                return;
            }

            List<String> existConfigNames = new List<String>();
            foreach (DataGridViewRow existRow in dgvDesignTable.Rows)
            {
                // The existing names are passed to the dialog along with the model's
                // configurations.
                existConfigNames.Add((string)existRow.Cells[DesignTableEdit.CONFIG_COLUMN_NAME].Value);
            }

            // The dialog supplies the name, whether it refers to another configuration, its parent
            // and whether it is a model configuration.
            AddConfigSelect ais = new AddConfigSelect(this.modelConfigNames, existConfigNames);
            if (ais.ShowDialog(this) == DialogResult.OK)  // 追加
            {
                DataTable dt_ = (DataTable)this.dgvDesignTable.DataSource;

                DataRow row = dt_.NewRow();
                row[DesignTableEdit.CONFIG_COLUMN_NAME] = ais.ConfigName;
                // Starts as a default Parent cell; a reference configuration gets the chosen
                // parent as its value and makes the Parent column visible.
                row[DesignTableEdit.PARENT_COLUMN_NAME] = new ItemParent(isJapanese, ais.ConfigName, this.modelConfigNames);
                if (ais.IsReferenceConfig)
                {
                    ((ItemParent)row[DesignTableEdit.PARENT_COLUMN_NAME]).Value = ais.ParentConfigName;
                    dgvDesignTable.Columns[PARENT_COLUMN_NAME].Visible = true;
                }

                // Starting at 2 skips ConfigName and Parent. DataTable column i and grid column i
                // are the same column, so the grid header names the item; each type gets an empty
                // cell, with dimension cells looking up their type and property cells their
                // property type for this configuration.
                for (int i = 2; i < dt_.Columns.Count; i++)
                {
                    // 列タイプがDataTable列タイプのとき
                    if (dt_.Columns[i].DataType.Equals(typeof(ItemDimension)))
                    {
                        row[i] = new ItemDimension(isJapanese, dgvDesignTable.Columns[i].HeaderText, this.dimensionTypes[dgvDesignTable.Columns[i].HeaderText], unitType, linearUnitType);
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemState)))
                    {
                        row[i] = new ItemState(isJapanese, dgvDesignTable.Columns[i].HeaderText);
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemTolerance)))
                    {
                        row[i] = new ItemTolerance(isJapanese, dgvDesignTable.Columns[i].HeaderText);
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemPartNumber)))
                    {
                        row[i] = new ItemPartNumber(isJapanese);
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemColor)))
                    {
                        row[i] = new ItemColor(isJapanese);
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemComment)))
                    {
                        row[i] = new ItemComment(isJapanese);
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemDescription)))
                    {
                        row[i] = new ItemDescription(isJapanese);
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemPrp)))
                    {
                        row[i] = new ItemPrp(isJapanese, dgvDesignTable.Columns[i].HeaderText, ItemPrp.GetPrpType(this.swModel, ais.ConfigName, dgvDesignTable.Columns[i].HeaderText));
                    }
                    else if (dt_.Columns[i].DataType.Equals(typeof(ItemParent)))
                    {
                        row[i] = new ItemParent(isJapanese, ais.ConfigName, this.modelConfigNames);
                    }
                }

                // Adding to the bound table appends a grid row, which is then read back as the
                // last grid row.
                dt_.Rows.Add(row);

                //追加されたものから、さらに編集ができなかった場合はセルの色を灰色に戻す
                DataGridViewRow dgvRow = dgvDesignTable.Rows[dgvDesignTable.RowCount - 1];
                for (int i = 0; i < dgvDesignTable.ColumnCount; i++)
                {
                    // String columns are skipped before the cast to AbstractItem; locked cells are
                    // grayed like those set by SetReadOnlyCellBackColor.
                    if (!dgvDesignTable.Columns[i].ValueType.Equals(typeof(string)) && !((AbstractItem)dgvRow.Cells[i].Value).IsEditable)
                    {
                        dgvRow.Cells[i].Style.BackColor = SystemColors.Control;
                    }

                    // A configuration that already exists in the model gets its Parent cell shown,
                    // locked and grayed.
                    if (ais.IsModelConfig && dgvDesignTable.Columns[i].ValueType.Equals(typeof(ItemParent)))
                    {
                        dgvDesignTable.Columns[i].Visible = true;
                        ((ItemParent)dgvRow.Cells[i].Value).IsEditable = false;
                        dgvRow.Cells[i].Style.BackColor = SystemColors.Control;
                    }
                }
            }
        }

        /// <summary>
        /// Appends a row for a model configuration missing from the table, as btnAddConfig_Click
        /// does, but takes the parent from the model instead of from a dialog.
        /// </summary>
        private void AddDesignConfFromModel(List<String> designConfigs, String configName)
        {

            if (dgvDesignTable.RowCount >= DesignTableEdit.MAX_ROW_COUNT)
            {
                Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_021 + DesignTableEdit.MAX_ROW_COUNT.ToString() + Resources.MSG_022);
                return;
            }


            DataTable dt = (DataTable)this.dgvDesignTable.DataSource;

            DataRow row = dt.NewRow();
            row[DesignTableEdit.CONFIG_COLUMN_NAME] = configName;
            row[DesignTableEdit.PARENT_COLUMN_NAME] = new ItemParent(isJapanese, configName, this.modelConfigNames);
            // 親コンフィグが存在するかを取得する
            Configuration parentConfig = ((Configuration)swModel.GetConfigurationByName(configName)).GetParent();
            if (parentConfig != null)
            {
                ((ItemParent)row[DesignTableEdit.PARENT_COLUMN_NAME]).Value = parentConfig.Name;
                dgvDesignTable.Columns[PARENT_COLUMN_NAME].Visible = true;
            }

            // Same per-type cell creation as in btnAddConfig_Click, starting after ConfigName and
            // Parent.
            for (int i = 2; i < dt.Columns.Count; i++)
            {
                // 列タイプがDataTable列タイプのとき
                if (dt.Columns[i].DataType.Equals(typeof(ItemDimension)))
                {
                    row[i] = new ItemDimension(isJapanese, dgvDesignTable.Columns[i].HeaderText, this.dimensionTypes[dgvDesignTable.Columns[i].HeaderText], unitType, linearUnitType);
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemState)))
                {
                    row[i] = new ItemState(isJapanese, dgvDesignTable.Columns[i].HeaderText);
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemTolerance)))
                {
                    row[i] = new ItemTolerance(isJapanese, dgvDesignTable.Columns[i].HeaderText);
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemPartNumber)))
                {
                    row[i] = new ItemPartNumber(isJapanese);
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemColor)))
                {
                    row[i] = new ItemColor(isJapanese);
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemComment)))
                {
                    row[i] = new ItemComment(isJapanese);
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemDescription)))
                {
                    row[i] = new ItemDescription(isJapanese);
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemPrp)))
                {
                    row[i] = new ItemPrp(isJapanese, dgvDesignTable.Columns[i].HeaderText, ItemPrp.GetPrpType(this.swModel, configName, dgvDesignTable.Columns[i].HeaderText));
                }
                else if (dt.Columns[i].DataType.Equals(typeof(ItemParent)))
                {
                    row[i] = new ItemParent(isJapanese, configName, this.modelConfigNames);
                }
            }

            dt.Rows.Add(row);

            //追加されたものから、さらに編集ができなかった場合はセルの色を灰色に戻す
            DataGridViewRow dgvRow = dgvDesignTable.Rows[dgvDesignTable.RowCount - 1];
            for (int i = 0; i < dgvDesignTable.ColumnCount; i++)
            {
                if (!dgvDesignTable.Columns[i].ValueType.Equals(typeof(string)) && !((AbstractItem)dgvRow.Cells[i].Value).IsEditable)
                {
                    dgvRow.Cells[i].Style.BackColor = SystemColors.Control;
                }

                // In this path the Parent column is shown and the new row's Parent cell locked for
                // every added configuration, with or without a parent.
                if (dgvDesignTable.Columns[i].ValueType.Equals(typeof(ItemParent)))
                {
                    dgvDesignTable.Columns[i].Visible = true;
                    ((ItemParent)dgvRow.Cells[i].Value).IsEditable = false;
                    dgvRow.Cells[i].Style.BackColor = SystemColors.Control;
                }

            }
        }


        // コラムを追加する
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            // Subtracts ConfigName, and Parent as well while it is hidden, so only item columns
            // are counted.
            int colCount = dgvDesignTable.ColumnCount - 1;
            if (!dgvDesignTable.Columns[PARENT_COLUMN_NAME].Visible)
                colCount--;

            if (colCount >= DesignTableEdit.MAX_COL_COUNT)
            {
                Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_023 + DesignTableEdit.MAX_COL_COUNT.ToString() + Resources.MSG_024);
                return;
            }

            // Shown modeless, the dialog can commit several items before it finishes; each commit
            // arrives in ais_Committed.
            AddItemSelect ac = new AddItemSelect(this, isJapanese, swModel);
            ac.Committed += new CommitEventHandler(ais_Committed);
            ac.Finished += new FinishEventHandler(ais_Finished);
            ac.Show(this);
        }

        /// <summary>
        /// Adds one item column chosen in AddItemSelect and fills its cell for every row from the
        /// model, or only shows the Parent column.
        /// </summary>
        private void ais_Committed(object sender, EventArgs e)
        {
            AbstractItem.ItemType type = ((AddItemSelect)sender).Type;
            string itemName = ((AddItemSelect)sender).ItemName;
            string itemName_OtherLang = ((AddItemSelect)sender).ItemName_OtherLang;

            // Position of a row's configuration in modelConfigNames, used to index the arrays read
            // from the model.
            int idx = 0; //値とコンフィグの紐づけを行うときに使用する
            string str = string.Empty; //一時格納用の値
            string configName = string.Empty;
            // Name used to query the model; items with a "$" prefix have it replaced below.
            string strForInfo = itemName; //値取得用の名前

            // The dialog stays open, so every commit checks the column limit again, counted as in
            // btnAddItem_Click.
            if (dgvDesignTable.ColumnCount - (dgvDesignTable.Columns[PARENT_COLUMN_NAME].Visible ? 1 : 2) >= DesignTableEdit.MAX_COL_COUNT)
            {
                Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_023 + DesignTableEdit.MAX_COL_COUNT.ToString() + Resources.MSG_024);
                return;
            }

            ModelDoc2 swDoc = this.swModel;
            Dimension swDimension = null;
            Configuration swConfiguration = null;

            string[] strArray = null;
            double[] doubleArray = null;
            bool[] boolArray = null;

            #region 重複処理
            // Other items are rejected when any header matches either language name, ignoring
            // case; a Parent item is rejected only while the Parent column is visible.
            foreach (DataGridViewColumn col in dgvDesignTable.Columns)
            {
                if ((type != AbstractItem.ItemType.Parent && (col.HeaderText.ToUpper().Equals(itemName.ToUpper()) || col.HeaderText.ToUpper().Equals(itemName_OtherLang.ToUpper()))) ||
                    (type == AbstractItem.ItemType.Parent && col.Name.Equals(DesignTableEdit.PARENT_COLUMN_NAME) && col.Visible))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_025);
                    return;
                }
            }
            #endregion

            // 外国語の場合
            if (itemName.Substring(0, 1).Equals("$"))
            {
                // Drops the text before the first "@" and keeps the rest: "$PRP@Mat" becomes "Mat"
                // and "$PRP@a@b" becomes "a@b"; a name without "@" becomes empty.
                strArray = itemName.Split("@".Substring(0, 1).ToCharArray());
                strArray[0] = string.Empty;
                strForInfo = string.Join("@", strArray);

                if (strForInfo.Length > 0)
                {
                    strForInfo = strForInfo.Substring(1);
                }
            }


            // Column type chosen by item type; only dimensions and suppression states read values
            // from the model before the rows are filled.
            Type dt = null;
            switch (type)
            {
                case AbstractItem.ItemType.Dimension:
                    dt = typeof(ItemDimension);
                    // When the name matches no dimension, doubleArray stays null and every row
                    // gets an empty dimension cell.
                    swDimension = (Dimension)swDoc.Parameter(strForInfo);
                    if (swDimension != null)
                    {
                        // Values come for all configurations in the order of modelConfigNames, so
                        // a row's index is found by its name in that list.
                        doubleArray = (double[])swDimension.GetValue3((int)swInConfigurationOpts_e.swAllConfiguration, modelConfigNames);
                    }
                    break;
                case AbstractItem.ItemType.State:
                    dt = typeof(ItemState);
                    // A missing feature leaves boolArray null and every row gets an empty state
                    // cell.
                    Feature swFeature = (Feature)this.swPart.FeatureByName(strForInfo);
                    if (swFeature != null)
                    {
                        boolArray = (bool[])swFeature.IsSuppressed2((int)swInConfigurationOpts_e.swAllConfiguration, modelConfigNames);
                    }
                    break;
                case AbstractItem.ItemType.Tolerance:
                    dt = typeof(ItemTolerance);
                    break;
                case AbstractItem.ItemType.PartNumber:
                    dt = typeof(ItemPartNumber);
                    break;
                case AbstractItem.ItemType.Color:
                    dt = typeof(ItemColor);
                    break;
                case AbstractItem.ItemType.Comment:
                    dt = typeof(ItemComment);
                    break;
                case AbstractItem.ItemType.Description:
                    dt = typeof(ItemDescription);
                    break;
                case AbstractItem.ItemType.Prp:
                    dt = typeof(ItemPrp);
                    break;
                case AbstractItem.ItemType.Parent:
                    dt = typeof(ItemParent);
                    break;
            }

            // Parent needs no new column: showing the existing one is enough, and no row values
            // change.
            if (type == AbstractItem.ItemType.Parent)
            {
                this.dgvDesignTable.Columns[DesignTableEdit.PARENT_COLUMN_NAME].Visible = true;
                return;
            }

            DataTable dt_ = (DataTable)this.dgvDesignTable.DataSource;
            // The new column sits at the end, so index Columns.Count - 1 addresses it in both the
            // table and the grid.
            dt_.Columns.Add(itemName, dt);
            // Mono の DataGridView は連結した DataTable に加えた列を表示しないため、グリッドにも加える
            if (dgvDesignTable.ColumnCount < dt_.Columns.Count)
                dgvDesignTable.Columns.Add(new DataGridViewTextBoxColumn { Name = itemName, DataPropertyName = itemName, ValueType = dt });
            dgvDesignTable.Columns[dt_.Columns.Count - 1].HeaderText = itemName;
            dgvDesignTable.Columns[dt_.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Recording the type lets later row additions build cells for this column; an existing
            // entry is kept.
            if (dt.Equals(typeof(ItemDimension)) && !dimensionTypes.ContainsKey(itemName)) //寸法なら、リストに設定してやる
                dimensionTypes.Add(itemName, ((AddItemSelect)sender).DimensionType);


            foreach (DataRow row in dt_.Rows)
            {
                str = string.Empty;
                // Index 0 is the ConfigName column.
                configName = row[0].ToString();
                swConfiguration = (Configuration)swDoc.GetConfigurationByName(configName);

                switch (type)
                {
                    case AbstractItem.ItemType.Dimension:
                        if (doubleArray != null)
                        {
                            // A row whose configuration is not in the model gives -1 and keeps an
                            // empty value.
                            idx = modelConfigNames.FindIndex(delegate(string x) { return x.Equals(configName); });
                            if (idx >= 0)
                            {
                                str = doubleArray[idx].ToString();
                            }
                        }

                        row[dt_.Columns.Count - 1] = new ItemDimension(isJapanese, str, itemName, ((AddItemSelect)sender).DimensionType, unitType, linearUnitType);
                        break;

                    case AbstractItem.ItemType.State:
                        if (boolArray != null)
                        {
                            idx = modelConfigNames.FindIndex(delegate(string x) { return x.Equals(configName); });
                            if (idx >= 0)
                            {
                                // Suppressed maps to "S", unsuppressed to "U".
                                str = boolArray[idx] ? "S" : "U";
                            }
                        }

                        row[dt_.Columns.Count - 1] = new ItemState(isJapanese, str, itemName);
                        break;

                    case AbstractItem.ItemType.Tolerance:
                        row[dt_.Columns.Count - 1] = new ItemTolerance(isJapanese, itemName);
                        break;

                    case AbstractItem.ItemType.PartNumber:
                        if (swConfiguration != null)
                        {
                            // The numeric source selects an empty value, "$D", "$C", the
                            // configuration's alternate name or "$P"; any other value leaves the
                            // cell empty.
                            switch (swConfiguration.BOMPartNoSource)
                            {
                                case 3: str = string.Empty; break;
                                case 1: str = "$D"; break;
                                case 2: str = "$C"; break;
                                case 8: str = swConfiguration.AlternateName; break;
                                case 4: str = "$P"; break;
                            }
                        }

                        row[dt_.Columns.Count - 1] = new ItemPartNumber(isJapanese, str);
                        break;

                    case AbstractItem.ItemType.Color:
                        row[dt_.Columns.Count - 1] = new ItemColor(isJapanese);
                        break;

                    case AbstractItem.ItemType.Comment:
                        if (swConfiguration != null)
                        {
                            str = swConfiguration.Comment;
                        }

                        row[dt_.Columns.Count - 1] = new ItemComment(isJapanese, str);
                        break;

                    case AbstractItem.ItemType.Description:
                        if (swConfiguration != null)
                        {
                            str = swConfiguration.Description;
                        }

                        row[dt_.Columns.Count - 1] = new ItemDescription(isJapanese, str);
                        break;

                    case AbstractItem.ItemType.Prp:
                        if (swConfiguration != null)
                        {
                            // The property is looked up by strForInfo while GetPrpType gets the
                            // full header name; for the listed types the current value is copied,
                            // and any other type gives a cell without a value.
                            switch (swConfiguration.CustomPropertyManager.GetType2(strForInfo))
                            {
                                case (int)swCustomInfoType_e.swCustomInfoNumber:
                                case (int)swCustomInfoType_e.swCustomInfoDouble:
                                case (int)swCustomInfoType_e.swCustomInfoYesOrNo:
                                case (int)swCustomInfoType_e.swCustomInfoText:
                                case (int)swCustomInfoType_e.swCustomInfoDate:
                                    str = swConfiguration.CustomPropertyManager.Get(strForInfo);
                                    row[dt_.Columns.Count - 1] = new ItemPrp(isJapanese, str, itemName, ItemPrp.GetPrpType(this.swModel, (string)row[DesignTableEdit.CONFIG_COLUMN_NAME], itemName));
                                    break;
                                default:
                                    row[dt_.Columns.Count - 1] = new ItemPrp(isJapanese, itemName, ItemPrp.GetPrpType(this.swModel, (string)row[DesignTableEdit.CONFIG_COLUMN_NAME], itemName));
                                    break;
                            }
                        }
                        else
                        {
                            row[dt_.Columns.Count - 1] = new ItemPrp(isJapanese, str, itemName, ItemPrp.GetPrpType(this.swModel, (string)row[DesignTableEdit.CONFIG_COLUMN_NAME], itemName));
                        }
                        break;
                }
            }

            // Grays the new column's locked cells along with the rest.
            this.SetReadOnlyCellBackColor();
        }

        /// <summary>
        /// Removing both handlers when the dialog finishes stops further commits from reaching this
        /// form.
        /// </summary>
        private void ais_Finished(object sender, EventArgs e)
        {
            ((AddItemSelect)sender).Committed -= new CommitEventHandler(ais_Committed);
            ((AddItemSelect)sender).Finished -= new FinishEventHandler(ais_Finished);
        }

        // 行を削除する
        private void btnDeleteConfig_Click(object sender, EventArgs e)
        {
            // Each entry pairs a configuration name with its row index, which the dialog returns
            // as ConfigIndex.
            List<ListItem> configList = new List<ListItem>();

            //コンフィグリストの取得
            for (int i = 0; i < dgvDesignTable.RowCount; i++)
            {
                configList.Add(new ListItem((string)dgvDesignTable.Rows[i].Cells[DesignTableEdit.CONFIG_COLUMN_NAME].Value, i));
            }

            DeleteConfigSelect dcs = new DeleteConfigSelect(configList);
            if (dcs.ShowDialog(this) == DialogResult.OK)  // 削除
            {
                DataTable dt_ = (DataTable)this.dgvDesignTable.DataSource;
                // Grid rows and DataTable rows share indexes because every column is NotSortable,
                // so the grid index removes the right DataRow.
                dt_.Rows.RemoveAt(dcs.ConfigIndex);

                //コンフィグの参照元として登録されていた場合は、その参照先コンフィグを削除
                if (dcs.DeleteReferenceConfig)
                {
                    string strConfigNamesNoteDeleted = "";

                    // The search runs after the row removal, so the deleted row is no longer among
                    // the table rows it scans.
                    List<string> childrenConfigs = GetChildrenConfigNames(this.swModel, dcs.ConfigName);

                    if (childrenConfigs.Count > 0)
                    {
                        foreach (string childrenConfigName in childrenConfigs)//参照先コンフィグを１つづつ・・・
                        {
                            foreach (DataRow dr in dt_.Rows)
                            {
                                // Names are matched ignoring case, and only the first matching row
                                // is removed per child.
                                if (childrenConfigName.ToUpper().Equals(((string)dr[DesignTableEdit.CONFIG_COLUMN_NAME]).ToUpper()))
                                {
                                    // The break right after Remove is required: continuing the
                                    // foreach over a changed row collection would throw on the
                                    // next step.
                                    dt_.Rows.Remove(dr);

                                    //メッセージ表示用に削除されたEmptyConfigの名称をためておく
                                    strConfigNamesNoteDeleted = strConfigNamesNoteDeleted + System.Environment.NewLine + "   「" + childrenConfigName + "」";
                                    break;
                                }
                            }
                        }
                    }
                    //コンフィグが削除されていたらメッセージ表示して終了！！
                    if (!strConfigNamesNoteDeleted.Equals(""))
                    {
                        Message.ShowOKMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_026 + strConfigNamesNoteDeleted);
                    }
                }
                else
                {
                    //モデルから参照しているコンフィグでない場合・・・
                    //PARENTコラムの削除
                    if (!modelConfigNames.Exists(name => name.Equals(dcs.ConfigName)))
                    {
                        //Parentコラムのコレクションを作成・・・パフォーマンス対策
                        List<int> parentCols = new List<int>();
                        // Parent columns are found by DataType rather than by name.
                        for (int i = 0; i < dt_.Columns.Count; i++)
                        {
                            if (dt_.Columns[i].DataType.Equals(typeof(ItemParent)))
                            {
                                parentCols.Add(i);
                            }
                        }

                        //PARENTの捜索
                        string strConfigNamesClaered = "";//表示用
                        foreach (DataRow dr in dt_.Rows)
                        {
                            bool isConfigNameShown = false;

                            //同じParent値のセルがあったらすべてきれいにする・・・
                            foreach (int ci in parentCols)
                            {
                                // Every Parent cell pointing at the deleted configuration is
                                // cleared, and each affected row is listed once in the message.
                                if (dcs.ConfigName.Equals(((ItemParent)dr[ci]).Value))
                                {
                                    if (!isConfigNameShown)
                                    {
                                        strConfigNamesClaered = strConfigNamesClaered + System.Environment.NewLine + "   「" + (string)dr[DesignTableEdit.CONFIG_COLUMN_NAME] + "」";
                                        isConfigNameShown = true;
                                    }
                                    ((ItemParent)dr[ci]).Value = "";
                                }
                            }
                        }
                        if (!strConfigNamesClaered.Equals(""))
                        {
                            Message.ShowOKMessage(DesignTableEditSupport.APP_NAME, Resources.MSG_027 + strConfigNamesClaered);
                        }
                    }
                }
            }
        }

        // 列を削除する
        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            // Parent is offered only when no row has a locked Parent cell.
            DeleteItemSelect dis = new DeleteItemSelect(GetItemList(true)); //PARENT列が削除ができないものは除去しておく
            if (dis.ShowDialog(this) == DialogResult.OK)  // 削除
            {
                DataTable dt_ = (DataTable)this.dgvDesignTable.DataSource;
                // The returned ItemIndex is a grid column index, which matches the DataTable index
                // because both share column order.
                if (dgvDesignTable.Columns[dis.ItemIndex].Name.Equals(DesignTableEdit.PARENT_COLUMN_NAME))
                { //Parentコラムなら削除ではなく非表示に設定
                    dgvDesignTable.Columns[dis.ItemIndex].Visible = false;
                    //列を初期設定に・・・
                    foreach (DataRow dr in dt_.Rows)
                    {
                        // The hidden Parent column is reset to default cells so stale parents are
                        // not written on save.
                        dr[PARENT_COLUMN_NAME] = new ItemParent(isJapanese, (string)dr[CONFIG_COLUMN_NAME], modelConfigNames);
                    }

                }
                else
                {
                    // 選択した列を削除
                    dt_.Columns.RemoveAt(dis.ItemIndex);
                    // Mono の DataGridView は DataTable から消した列を残し、後ろの列の結び付けもずれるため、
                    // グリッドの列を後ろから消して、後ろの列を加え直す
                    if (dgvDesignTable.ColumnCount > dt_.Columns.Count)
                    {
                        // Columns after the deleted one are saved before the grid columns from the
                        // deleted index onward are removed, then added back in their order.
                        DataGridViewColumn[] laterCols = dgvDesignTable.Columns.Cast<DataGridViewColumn>().Skip(dis.ItemIndex + 1).ToArray();
                        for (int i = dgvDesignTable.ColumnCount - 1; i >= dis.ItemIndex; i--)
                        {
                            dgvDesignTable.Columns.RemoveAt(i);
                        }
                        dgvDesignTable.Columns.AddRange(laterCols);
                    }
                    // Colors are reapplied because the remaining columns may have been re-added.
                    this.SetReadOnlyCellBackColor(); //セルの色の設定
                }
            }
        }

        //コンフィグの一括編集
        private void btnEditConfig_Click(object sender, EventArgs e)
        {
            // Same name and row-index pairs as the delete dialog uses.
            List<ListItem> configList = new List<ListItem>();

            //コンフィグリストの取得
            for (int i = 0; i < dgvDesignTable.RowCount; i++)
            {
                configList.Add(new ListItem((string)dgvDesignTable.Rows[i].Cells[DesignTableEdit.CONFIG_COLUMN_NAME].Value, i));
            }

            BulkEditConfigSelect bes = new BulkEditConfigSelect(configList);
            //選択した行の各編集できるセルの編集Formを起動する

            if (bes.ShowDialog(this) == DialogResult.OK)
            {
                // Opens the editor of each editable, visible cell of the chosen row in column
                // order.
                if (dgvDesignTable.Columns.Count > 0)
                {
                    //選択された行の編集できる列を処理
                    //PARENTコラムとCONFIGコラムは編集できない設定になっているため除外される
                    foreach (DataGridViewCell cell in dgvDesignTable.Rows[bes.ConfigIndex].Cells) //列の中身を一つづつ処理
                    {
                        // String cells are skipped before the cast, and the hidden Parent cell is
                        // skipped by Visible. Each remaining editable cell opens its editor in
                        // turn through the double-click handler.
                        // Mono ではセルの ValueType が列の型でなく object を返すため、列の型を見る
                        if (!cell.OwningColumn.ValueType.Equals(typeof(string)) && ((AbstractItem)cell.Value).IsEditable && cell.Visible)
                        {
                            // The cell is made current before its editor opens, and the handler is
                            // called with a null sender.
                            dgvDesignTable.CurrentCell = cell;
                            DataGridViewCellEventArgs e2 = new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex);
                            dgvDesignTable_CellDoubleClick(null, e2);
                        }
                    }
                    // Selection returns to the row's name cell after the last editor.
                    dgvDesignTable.CurrentCell = dgvDesignTable.Rows[bes.ConfigIndex].Cells[CONFIG_COLUMN_NAME];
                }
            }
        }

        //項目の一括編集
        private void btnEditItem_Click(object sender, EventArgs e)
        {
            // Offers every visible item column, Parent included even when its cells are locked.
            BulkEditItemSelect bes = new BulkEditItemSelect(GetItemList(false)); //Configコラムだけ除去しているので・・・
            if (bes.ShowDialog(this) == DialogResult.OK)
            {
                // With no rows there is nothing to edit, and Rows[0] below would not exist.
                if (dgvDesignTable.RowCount <= 0)
                {
                    return;
                }

                // With SetAllConfig one edit is copied to every editable cell of the column;
                // otherwise each cell's editor opens in turn.
                if (bes.SetAllConfig)
                {
                    SetAllConfigReflect(bes.ItemIndex);
                }
                else
                {
                    //同じ項目の行の編集できる行を処理
                    //PARENTコラムとCONFIGコラムは編集できない設定になっているため除外される
                    foreach (DataGridViewRow row in dgvDesignTable.Rows) //列の中身を一つづつ処理
                    {
                        // GetItemList lists no string column, so the cast to AbstractItem holds
                        // for the offered index.
                        if (((AbstractItem)row.Cells[bes.ItemIndex].Value).IsEditable)
                        {
                            dgvDesignTable.CurrentCell = row.Cells[bes.ItemIndex];
                            DataGridViewCellEventArgs e2 = new DataGridViewCellEventArgs(bes.ItemIndex, row.Index);
                            dgvDesignTable_CellDoubleClick(null, e2);
                        }
                    }
                }
                // Row 0 exists because the row count was checked above.
                dgvDesignTable.CurrentCell = dgvDesignTable.Rows[0].Cells[bes.ItemIndex];
                dgvDesignTable.Refresh();
            }
        }

        #endregion 処理ボタン

        #region セルクリック時の処理

        /// <summary>
        /// セルがダブルクリックされた時の処理。可能なら値の編集Dialogが起動する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDesignTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the column header has RowIndex -1.
            if (e.RowIndex == -1)
            {
                return;
            }

            // The ConfigName column holds plain strings with no editor.
            if (dgvDesignTable.Columns[e.ColumnIndex].ValueType.Equals(typeof(string))) //STRING（つまりBASE_CELL_NAMEの部分）は除去
            {
                return;
            }

            // Null comes back for a locked cell, which then only gets its column resized.
            AbstractItem item = GetItemFromTargetCell(e.RowIndex, e.ColumnIndex);
            if (item != null)
            {
                // The form is passed as owner of the editor dialog.
                item.Edit(this);

            }
            // Resizes the column so a longer edited value stays visible.
            dgvDesignTable.AutoResizeColumn(e.ColumnIndex, System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells);
        }

        /// <summary>
        /// Returns the cell's item if editable, null otherwise; a Parent item also gets the current
        /// table configuration names.
        /// </summary>
        private AbstractItem GetItemFromTargetCell(int rowIndex, int colIndex)
        {
            AbstractItem item = ((AbstractItem)this.dgvDesignTable.Rows[rowIndex].Cells[colIndex].Value);

            //Editできない場合は処理を抜ける
            if (!item.IsEditable)
            {
                return null;
            }

            //PARENTなら、現在参照先にしているコンフィグリストを取る。
            if (item.GetType().Equals(typeof(ItemParent)))
            {
                // Names come from the grid rows, so the Parent editor can offer configurations
                // added to the table but not yet in the model.
                List<string> configNames = new List<string>();
                for (int cofNo = 0; cofNo < dgvDesignTable.RowCount; cofNo++)
                    configNames.Add((string)dgvDesignTable.Rows[cofNo].Cells[DesignTableEdit.CONFIG_COLUMN_NAME].Value);
                ((ItemParent)item).DesignConfigNames = configNames;
            }
            return item;
        }

        /// <summary>
        /// The first editable cell opens its editor; its new value is then copied to each later
        /// editable cell of the column. With three editable rows and 10 entered in the first, the
        /// other two become "10".
        /// </summary>
        private void SetAllConfigReflect(int colIndex)
        {
            int sameCount = 0;
            string sameValue = string.Empty;
            foreach (DataGridViewRow row in dgvDesignTable.Rows)  // コンフィグループ
            {
                if (((AbstractItem)row.Cells[colIndex].Value).IsEditable
                    && !dgvDesignTable.Columns[colIndex].ValueType.Equals(typeof(string)))
                {
                    AbstractItem item = GetItemFromTargetCell(row.Index, colIndex);
                    if (sameCount == 0)
                    {
                        // When the first editor returns false the method ends and no cell is
                        // changed.
                        if (!item.Edit(this))
                        {
                            return;
                        }
                        sameValue = item.Value;
                        sameCount++;
                    }
                    else
                    {
                        item.Value = sameValue;
                    }
                }
            }
            dgvDesignTable.Refresh();
            return;
        }

        #endregion セルクリック時の処理

        #region 独自メソッド

        private List<string> GetConfigNames(ModelDoc2 swModel)
        {
            // The COM call returns an object, cast here to a string array of every configuration
            // name.
            string[] configNames = (string[])swModel.GetConfigurationNames();
            List<string> configs = new List<string>();
            configs.AddRange(configNames);
            return configs;
        }

        /// <summary>
        /// Lists visible columns from index 1 on, skipping string columns; Parent is found by its
        /// name or by either language header, and with omitNotEditableParent it is left out when
        /// any row has a locked Parent cell.
        /// </summary>
        private List<ListItem> GetItemList(bool omitNotEditableParent)
        {
            List<ListItem> list = new List<ListItem>();
            for (int i = 1; i < dgvDesignTable.ColumnCount; i++)
            {
                if (dgvDesignTable.Columns[i].Visible)
                {
                    if (dgvDesignTable.Columns[i].Name.Equals(DesignTableEdit.PARENT_COLUMN_NAME) ||
                        dgvDesignTable.Columns[i].HeaderText.ToUpper().Equals("$親".ToUpper()) ||
                        dgvDesignTable.Columns[i].HeaderText.ToUpper().Equals("$PARENT".ToUpper()))
                    {
                        bool isOmit = false;
                        if (omitNotEditableParent)
                        {
                            // Grid index i is used as the DataTable column index, which holds
                            // because both share column order.
                            foreach (DataRow dr in ((DataTable)dgvDesignTable.DataSource).Rows)
                            {
                                if (!((ItemParent)dr[i]).IsEditable)
                                {
                                    isOmit = true;
                                    break;
                                }
                            }
                        }
                        if (!isOmit)
                        {
                            list.Add(new ListItem(dgvDesignTable.Columns[i].HeaderText, i));
                        }
                    }
                    else if (!dgvDesignTable.Columns[i].ValueType.Equals(typeof(string)))
                    {
                        list.Add(new ListItem(dgvDesignTable.Columns[i].HeaderText, i));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Collects children from two sources: model configurations whose parent has this name, and
        /// table rows whose Parent value equals it. Each child is then searched again, so for A
        /// parent of B and B parent of C the result for A is B, then C.
        /// </summary>
        private List<string> GetChildrenConfigNames(ModelDoc2 swModel, string configName)
        {
            List<string> childrenConfigList = new List<string>();

            //モデルのコンフィグリストから削除対象を親に設定していたコンフィグを捜索。
            foreach (string conf in modelConfigNames)
            {
                Configuration swConfig = (Configuration)swModel.GetConfigurationByName(conf);
                Configuration parentConfig = swConfig.GetParent();
                // Parent names in the model are compared with exact case, while the duplicate
                // check on the list ignores case only in the table and recursion steps.
                if (parentConfig != null
                  && parentConfig.Name.Equals(configName)
                  && !childrenConfigList.Exists(conf2 => conf2.Equals(swConfig.Name)))
                {
                    childrenConfigList.Add(swConfig.Name);
                }
            }

            //設計表に登録されている
            DataTable dt = (DataTable)dgvDesignTable.DataSource;

            //ItemParentのあるコラムを取得	
            List<int> parentCols = new List<int>();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].DataType.Equals(typeof(ItemParent)))
                {
                    parentCols.Add(i);
                }
            }
            //親列に削除対象の名称が入っていたらコンフィグリストの末尾に突っ込む
            foreach (DataRow dr in dt.Rows)
            {
                foreach (int ci in parentCols)
                {
                    //ItemParentのあるコラムすべてを逐次調査
                    if (((ItemParent)dr[ci]).Value.Equals(configName))
                    {
                        if (childrenConfigList.Exists(conf => conf.ToUpper().Equals(((string)dr[DesignTableEdit.CONFIG_COLUMN_NAME]).ToUpper())))
                        {
                            break;
                        }
                        childrenConfigList.Add((string)dr[DesignTableEdit.CONFIG_COLUMN_NAME]);
                        break;
                    }
                }
            }

            //リストに格納された子コンフィグについて一つずつ再帰（自分自身を呼び出す）でさらなる子がいないかを呼出しを行う
            if (childrenConfigList.Count > 0)
            {
                // Grandchildren are gathered into a separate list first, then appended after the
                // direct children without duplicates, ignoring case.
                List<String> CCL = new List<string>();
                foreach (string conf in childrenConfigList)
                {

                    //GetChildrenConfigName()で取得した要素を一つづつ処理
                    foreach (string conf2 in GetChildrenConfigNames(swModel, conf)) //再帰始動
                    {
                        if (!CCL.Exists(conf3 => conf3.ToUpper().Equals(conf2.ToUpper())))
                        {
                            CCL.Add(conf2);
                        }
                    }

                }

                foreach (String str in CCL)
                {
                    if (!childrenConfigList.Exists(str2 => str2.ToUpper().Equals(str.ToUpper())))
                    {
                        childrenConfigList.Add(str);
                    }
                }
            }
            return childrenConfigList;
        }

        /// <summary>
        /// Grays string columns as a whole and each AbstractItem cell that is not editable; it does
        /// not reset cells that became editable again.
        /// </summary>
        private void SetReadOnlyCellBackColor()
        {
            foreach (DataGridViewColumn col in dgvDesignTable.Columns)
            {
                if (col.ValueType.Equals(typeof(string)))
                {
                    col.DefaultCellStyle.BackColor = SystemColors.Control;
                }
            }

            foreach (DataGridViewRow row in dgvDesignTable.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // Mono ではセルの ValueType が列の型でなく object を返すため、列の型を見る
                    if (!cell.OwningColumn.ValueType.Equals(typeof(string)) && !((AbstractItem)cell.Value).IsEditable)
                    {
                        cell.Style.BackColor = SystemColors.Control;
                    }
                }
            }
        }

        #endregion 独自メソッド
    }
}
