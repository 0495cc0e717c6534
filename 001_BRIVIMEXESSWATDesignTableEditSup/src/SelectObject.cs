using System;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// オブジェクト選択画面
    /// </summary>
    public partial class SelectObject : Form
    {
        #region Enumの定義

        /// <summary>
        /// Tells the dialog which kind of model item the user is asked to pick.
        /// </summary>
        public enum ObjectType
        {
            /// <summary>寸法</summary>
            Dimension,
            /// <summary>公差</summary>
            Tolerance,
            /// <summary>状態</summary>
            State
        }

        #endregion
        #region Private Member Variable

        /// <summary>
        /// 親画面
        /// </summary>
        private Form owner;

        /// <summary>
        /// 種別
        /// </summary>
        private ObjectType type;

        /// <summary>
        /// 選択されたオブジェクト名
        /// </summary>
        private string objectName = "";

        /// <summary>
        /// モデルドキュメント
        /// </summary>
        private ModelDoc2 swModel;

        /// <summary>
        /// 寸法種別
        /// </summary>
        private int dimensionType=0;

        /// <summary>
        /// ModelDocumentに登録していた情報　View(注記/デザインアノテーション)全体の表示設定
        /// </summary>
        private bool defaultDisplayAnnotations;

        /// <summary>
        /// ModelDocumentに登録していた情報　寸法値表示設定
        /// </summary>
        private bool defaultDisplayFeatureDimensions;

        #endregion
        #region Constructor

        /// <summary>
        /// 選択オブジェクトのコンストラクタ
        /// </summary>
        /// <param name="_owner">親画面</param>
        /// <param name="_type">種別</param>
        /// <param name="_swModel">モデルドキュメント</param>
        public SelectObject(Form _owner, ObjectType _type, ModelDoc2 _swModel)
        {
            // Fields are set before InitializeComponent, which wires the Load and FormClosed
            // handlers that run when the form is shown and closed.
            this.owner = _owner;
            this.type = _type;
            this.swModel = _swModel;
            InitializeComponent();
        }

        #endregion
        #region 画面の表示・終了

        /// <summary>
        /// 画面表示時
        /// </summary>
        private void SelectObject_Load(object sender, EventArgs e)
        {
            // 状態はフィーチャー、寸法・公差は寸法を選択する
            lblMsg.Text = (type == ObjectType.State) ? Properties.Resources.lblMsg_2 : Properties.Resources.lblMsg_1;
        }

        /// <summary>
        /// 画面終了時
        /// </summary>
        private void SelectObject_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnFinish(e);
        }

        #endregion
        #region 「キャンセル」ボタンクリックイベント

        /// <summary>
        /// 「キャンセル」ボタンクリックイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which the designer wires to SelectObject_FormClosed.
            Close();
        }
        #endregion
        #region Public Events

        /// <summary>
        /// 「確定」ボタンクリックイベント
        /// </summary>
        public event CommitEventHandler Committed;

        /// <summary>
        /// 画面を閉じる場合のイベント
        /// </summary>
        public event FinishEventHandler Finished;

        /// <summary>
        /// 「確定」ボタンクリックイベント発生メソッド
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected void OnCommit(EventArgs e)
        {
            // 「確定」ボタンクリックイベント
            if (Committed != null)
                this.Committed(this, e);
        }

        /// <summary>
        /// 画面を閉じる場合のイベント発生メソッド
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected void OnFinish(EventArgs e)
        {
            // 画面を閉じる場合のイベント
            if (Finished != null)
                this.Finished(this, e);
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// 選択オブジェクト名
        /// </summary>
        public string ObjectName
        {
            // Starts as an empty string, so it is never null after construction.
            get { return this.objectName; }
        }

        /// <summary>
        /// 寸法種別
        /// </summary>
        public int DimensionType
        {
            get
            {
                // 0 until the dialog sets a dimension type.
                return dimensionType;
            }
        }
        #endregion
        #region Dispose

        /// <summary>
        /// リソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no components, so only a non-null
            // container is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
