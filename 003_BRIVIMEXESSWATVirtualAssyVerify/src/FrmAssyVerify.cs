/*
 * Drives a step-by-step build-up check of the active SolidWorks assembly from a grid of named
 * steps. The steps' numbering lives in two places: the grid rows and the step numbers held by the
 * Cls_AssyVerifyData built in the Shown handler. Every add, insert, delete and move therefore
 * updates both, passing 1-based step numbers. Executing a step shows the components up to it and
 * colours the rows. The step list can be saved to or loaded from CSV, and views can be written out
 * as images one at a time or per step, always between a prepare call and a restore call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.VirtualAssyVerify.Properties;
using BRIVIMEX.ES.SWAT.Common;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify
{
	/// <summary>
	/// 仮組検証フォームクラス
	/// </summary>
	public partial class FrmAssyVerify : Form
	{
		#region 定数定義
		/// <summary>
		/// グリッド列定義：No
		/// </summary>
		private const int D_LIDX_NO = 0;

		/// <summary>
		/// グリッド列定義：実行
		/// </summary>
		private const int D_LIDX_EXEC = 1;

		/// <summary>
		/// グリッド列定義：手順名
		/// </summary>
		private const int D_LIDX_NAME = 2;

		/// <summary>
		/// グリッド列定義：内容設定
		/// </summary>
		private const int D_LIDX_SET = 3;

		/// <summary>
		/// 画像出力時に変更するユーザー設定(整数値)の項目番号
		/// </summary>
		private const int D_UPREF_SAVEOPT_0 = 7;
		/// <summary>
		/// Together with the value declared above, these are item numbers passed to the SolidWorks
		/// user-preference integer calls: func_OutpuImg_Prepar reads all three and sets 8 to 0, 7
		/// to 1 and 6 to 0, and func_OutpuImg_PostProcess writes the read values back.
		/// </summary>
		private const int D_UPREF_SAVEOPT_1 = 8;
		private const int D_UPREF_SAVEOPT_2 = 6;
		#endregion

		#region 内部プロパティ
		/// <summary>
		/// ダイアログ終了時に対象モデルの表示状態を復元するか
		/// </summary>
		private bool initCompDisp;

		/// <summary>
		/// SolidWorksアプリケーション
		/// </summary>
		private SldWorks swApp;

		/// <summary>
		/// 対象アセンブリの処理データ
		/// </summary>
		private Cls_AssyVerifyData datas;

		/// <summary>
		/// 手順の背景色：実行済み
		/// </summary>
		private Color D_BACK_EXEC = Color.Olive;

		/// <summary>
		/// 手順の背景色：通常
		/// </summary>
		private Color D_BACK_NOLMAL = Color.White;
		#endregion

		#region イベント
		/// <summary>
		/// コマンド終了イベント
		/// </summary>
		public event CommandFinishedEventHandler CommandFinished;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="_swApp">SolidWorksアプリケーション</param>
		public FrmAssyVerify(SldWorks _swApp)
		{
			// The controls must exist before any handler runs; the SolidWorks reference is only
			// kept here and first used when the form is shown.
			InitializeComponent();

			swApp = _swApp;
		}
		#endregion

		#region フォームイベント
		// フォームのロード完了時
		private void FrmAssyVerify_Load(object sender, EventArgs e)
		{
			// コントロールの初期化
			cmb_Format.Items.Add(Resources.STR_FMT_PNG);
			cmb_Format.Items.Add(Resources.STR_FMT_JPEG);
			cmb_Format.Items.Add(Resources.STR_FMT_TIFF);
			// The items are added in a fixed order because the selected index, not the text, is
			// what btn_Save_Click stores and btn_Open_Click restores; index 0 is the default.
			cmb_Format.SelectedIndex = 0;
		}
		// フォームの表示後
		private void FrmAssyVerify_Shown(object sender, EventArgs e)
		{
			// The active document is cast straight to an assembly, so this form is meant to be
			// opened only while an assembly is active.
			var actDoc = (AssemblyDoc)swApp.ActiveDoc;

			// 遅延Smart対応済みかのチェック
			var lwCount = actDoc.GetLightWeightComponentCount();
			// Lightweight components are counted first; a nonzero count asks whether to resolve
			// them all, and Cancel closes the form before any component data is built.
			if (lwCount != 0)
			{
				DialogResult res = MessageBox.Show(Resources.MSG_012, Resources.APP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (res == DialogResult.Cancel)
				{
					//Smart対応未処理の場合は、終了
					Close();
					return;
				}
				// Resolving happens before the component list is read below, so the list sees
				// fully loaded components.
				actDoc.ResolveAllLightweight();
			}

			// 対象アセンブリデータの構成部品リスト作成
			datas = new Cls_AssyVerifyData((ModelDoc2)swApp.ActiveDoc);
			// The component data is built only after the lightweight check, and every later
			// handler uses it through datas.
			datas.func_GetComponents_FmtMap((AssemblyDoc)swApp.ActiveDoc);
			
			// ダイアログ終了時の表示状態の復元フラグON
			initCompDisp = true;
		}
		#endregion

		#region 手順リスト操作
		/// <summary>
		/// リストの初期値の設定
		/// </summary>
		/// <param name="idx">行位置</param>
		private void func_SetProcListInitData(int idx)
		{
			// The default name appends the 1-based row number to the resource prefix, e.g. row
			// index 2 gets the prefix followed by "3".
			func_SetProcListInitData(idx, Resources.STR_PROC + (idx + 1).ToString());
		}
		/// <summary>
		/// リストの初期値の設定(指定された手順名で設定)
		/// </summary>
		/// <param name="idx">行位置</param>
		/// <param name="procName">手順名</param>
		private void func_SetProcListInitData(int idx, string procName)
		{
			// The row must already exist at idx; callers add or insert it first.
			DataGridViewRow row = dgv_ProcList.Rows[idx];
			row.Cells[D_LIDX_NO].Value = idx + 1;
			row.Cells[D_LIDX_EXEC].Value = Resources.STR_EXEC;
			row.Cells[D_LIDX_NAME].Value = procName;
			row.Cells[D_LIDX_SET].Value = Resources.STR_CONTENTSET;
		}
		/// <summary>
		/// 行追加
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Add_Click(object sender, EventArgs e)
		{
			// 手順リストの末尾に項目追加
			dgv_ProcList.Rows.Add();
			// Rows.Add appends, so the new row is the last index.
			int index = dgv_ProcList.Rows.Count - 1;	// 末尾行を追加
			func_SetProcListInitData(index);
		}
		/// <summary>
		/// 行挿入
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Insert_Click(object sender, EventArgs e)
		{
			// 選択行を探す
			if (dgv_ProcList.Rows.GetRowCount(DataGridViewElementStates.Selected) == 0)
			{
				MessageBox.Show(this, Resources.MSG_001, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// MultiSelect is false, so the first selected row is the only one.
			int index = dgv_ProcList.SelectedRows[0].Index;
			// 行挿入
			dgv_ProcList.Rows.Insert(index);
			// Rows.Insert pushes the selected row and those below it down by one, so the new row
			// takes the selected position.
			func_SetProcListInitData(index);
			// 挿入行下部のNo値を再設定
			for (int i = index + 1; i < dgv_ProcList.RowCount; i++)
			{
				// Renumbering starts after the new row; e.g. inserting at index 1 turns old No 2
				// and 3 into 3 and 4. Names of existing rows are not renumbered.
				dgv_ProcList.Rows[i].Cells[0].Value = i + 1;
			}
			// 処理データの項番変更
			datas.func_ProcNo_Increment(index + 1);
		}
		/// <summary>
		/// 行削除
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Delete_Click(object sender, EventArgs e)
		{
			// 選択行を探す
			if (dgv_ProcList.Rows.GetRowCount(DataGridViewElementStates.Selected) == 0)
			{
				MessageBox.Show(this, Resources.MSG_002, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			DataGridViewRow row = dgv_ProcList.SelectedRows[0];
			// The step name is shown in the confirm message so the user sees which step will be
			// removed.
			string msg = string.Format(Resources.MSG_003, row.Cells[D_LIDX_NAME].Value);
			if (MessageBox.Show(this, msg, Resources.APP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			// The index is taken before removal because the row object leaves the grid afterwards.
			int index = row.Index;
			// 行削除
			dgv_ProcList.Rows.RemoveAt(index);
			// 削除行下部のNo値を再設定
			for (int i = index; i < dgv_ProcList.RowCount; i++)
			{
				// The row that moved into the removed position is renumbered too, hence the loop
				// starts at index rather than index + 1.
				dgv_ProcList.Rows[i].Cells[0].Value = i + 1;
			}
			// 処理データの項番変更
			datas.func_ProcNo_Delete(index + 1);
		}
		/// <summary>
		/// 一つ上に移動
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Up_Click(object sender, EventArgs e)
		{
			// 選択行を探す
			if (dgv_ProcList.Rows.GetRowCount(DataGridViewElementStates.Selected) == 0)
			{
				return;
			}
			int index = dgv_ProcList.SelectedRows[0].Index;
			// The first row cannot move up.
			if (index == 0)
			{
				return;
			}
			// 手順名のみ選択行と入れ替える
			string back = (string)dgv_ProcList.Rows[index - 1].Cells[D_LIDX_NAME].Value;
			// Only the name column is swapped; No stays with the position, and the step data is
			// swapped below by 1-based numbers, e.g. moving row index 2 up swaps steps 2 and 3.
			dgv_ProcList.Rows[index - 1].Cells[D_LIDX_NAME].Value = dgv_ProcList.Rows[index].Cells[D_LIDX_NAME].Value;
			dgv_ProcList.Rows[index].Cells[D_LIDX_NAME].Value = back;
			
			// 処理データの項番変更
			datas.func_ProcNo_Change(index, index + 1);

			// カレントなセルを移動
			dgv_ProcList.CurrentCell = dgv_ProcList.Rows[index - 1].Cells[D_LIDX_NO];
		}
		/// <summary>
		/// 一つ下に移動
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Down_Click(object sender, EventArgs e)
		{
			// 選択行を探す
			if (dgv_ProcList.Rows.GetRowCount(DataGridViewElementStates.Selected) == 0)
			{
				return;
			}
			int index = dgv_ProcList.SelectedRows[0].Index;
			// The last row cannot move down.
			if (index == dgv_ProcList.RowCount - 1)
			{
				return;
			}
			// 手順名のみ選択行と入れ替える
			string back = (string)dgv_ProcList.Rows[index].Cells[D_LIDX_NAME].Value;
			// Same swap as btn_Up_Click one position lower: moving row index 1 down swaps step
			// numbers 2 and 3.
			dgv_ProcList.Rows[index].Cells[D_LIDX_NAME].Value = dgv_ProcList.Rows[index + 1].Cells[D_LIDX_NAME].Value;
			dgv_ProcList.Rows[index + 1].Cells[D_LIDX_NAME].Value = back;

			// 処理データの項番変更
			datas.func_ProcNo_Change(index + 1, index + 2);

			// カレントなセルを移動
			dgv_ProcList.CurrentCell = dgv_ProcList.Rows[index + 1].Cells[D_LIDX_NO];
		}
		/// <summary>
		/// 一覧の内容を保存
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Save_Click(object sender, EventArgs e)
		{
			// ファイル保存ダイアログ作成(引数なしでデフォルトパスで開く)。
			SaveFileDialog dialog = new SaveFileDialog();
			// Only CSV files are offered; the dialog's own path handling picks the file.
			dialog.Filter = "csvファイル(*.csv)|*.csv";
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// 指定パスにファイルを作成
			Cls_AssyVerifyDataFile datFile = new Cls_AssyVerifyDataFile();
			bool ret = false;
			// Data is only written if the file could be created first; either failure shows the
			// same error.
			if (datFile.func_CreateFile(dialog.FileName))
			{
				// 保存対象データの準備
				// 手順名リスト
				List<string> proclist = new List<string>();
				for (int i = 0; i < dgv_ProcList.RowCount; i++)
				{
					// Step names are saved in grid order, which is what makes the list order the
					// step order when loaded.
					proclist.Add((string)dgv_ProcList.Rows[i].Cells[D_LIDX_NAME].Value);
				}
				// 出力パス
				string outPath = txt_OutPass.Text;
				// 出力画像フォーマット
				int format = cmb_Format.SelectedIndex;
				// ファイル保存
				ret = datFile.func_SaveFile(dialog.FileName, proclist, datas.allCompList, outPath, format);
			}
			// ret stays false when func_CreateFile fails, so that path also reaches the error
			// message.
			if (!ret)
			{
				MessageBox.Show(this, Resources.MSG_004, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// ファイルを開く
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Open_Click(object sender, EventArgs e)
		{
			// ファイルオープンダイアログ作成(引数なしでデフォルトパスで開く)。
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "csvファイル(*.csv)|*.csv";
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// 上書きのOKを確認
			if (MessageBox.Show(this, Resources.MSG_007, Resources.APP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}

			// 指定パスのファイルを読み込み
			Cls_AssyVerifyDataFile datFile = new Cls_AssyVerifyDataFile();
			List<string> proclist = new List<string>();		// 手順名リスト
			List<Cls_AssyVerifyData.Cls_CompData> allCompList = new List<Cls_AssyVerifyData.Cls_CompData>();	// 対象アセンブリの構成部品一覧
			string outPath = "";		// 出力パス
			int outFormat = 0;			// 出力画像フォーマット
			// The lists and values are filled by reference from the file; the current grid is
			// untouched until every check below passes.
			if (datFile.func_LoadFile(dialog.FileName, ref proclist, ref allCompList, ref outPath, ref outFormat))
			{
				// 対象アセンブリと保存データを比較
				if (!datas.func_IsSameComponent(allCompList))
				{
					// データ不整合。使用不可
					MessageBox.Show(this, Resources.MSG_005, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// A file whose component list does not match the open assembly is rejected
					// before anything is replaced.
					return;
				}
				// 取得した対象アセンブリの情報で差し替える。
				datas.func_ProcNo_UpdateAll(allCompList);
				// 手順リストを差し替える。
				dgv_ProcList.Rows.Clear();
				// Rows are rebuilt from the loaded names, so No values are renumbered 1..n from
				// position.
				for (int i = 0; i < proclist.Count; i++)
				{
					dgv_ProcList.Rows.Add();	// 末尾行を追加
					func_SetProcListInitData(i, proclist[i]);
				}
				// その他データを差し替える。
				txt_OutPass.Text = outPath;
				// The saved format index is applied only when the combo box has that many items;
				// otherwise the current selection stays.
				if (cmb_Format.Items.Count > outFormat)
				{
					cmb_Format.SelectedIndex = outFormat;
				}
			}
			else
			{
				MessageBox.Show(this, Resources.MSG_006, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region 出力
		/// <summary>
		/// 画像出力保存先のフォルダを参照
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_Reference_Click(object sender, EventArgs e)
		{
			// フォルダ参照ダイアログ作成
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// Only a confirmed choice replaces the output folder; Cancel keeps the old text.
				txt_OutPass.Text = dialog.SelectedPath;
			}
		}
		/// <summary>
		/// ダイアログを閉じる
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_End_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// フォームの終了時
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">キャンセル用</param>
		private void FrmAssyVerify_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The flag is set only at the end of the Shown handler, so a form closed from the
			// lightweight prompt closes without this confirmation.
			if (initCompDisp)
			{
				DialogResult res = MessageBox.Show(this, Resources.MSG_013, Resources.APP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
				if (res == DialogResult.Cancel)
				{
					// Cancel keeps the form open and skips FormClosed, so the model display is not
					// restored yet.
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// ダイアログが閉じた後
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void FrmAssyVerify_FormClosed(object sender, FormClosedEventArgs e)
		{
			// 対象アセンブリの状態を復元
			if (initCompDisp)
			{
				// The display is restored only when component data was built in the Shown handler.
				datas.func_InitComponentDispAll();
			}

			((FrmAssyVerify)sender).FormClosed -= FrmAssyVerify_FormClosed;

			// The handler detaches itself before raising CommandFinished, so it runs once per
			// form.
			CommandFinished(this, e);
		}

		/// <summary>
		/// 手順リストのボタンセルのクリック(実行、内容設定)
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">クリックされたセル</param>
		private void dgv_ProcList_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks have RowIndex -1 and are ignored.
			if (e.RowIndex < 0)
			{
				return;
			}
			// Both button columns act on the document that is active at click time.
			ModelDoc2 model = (ModelDoc2)swApp.ActiveDoc;
			if (e.ColumnIndex == D_LIDX_EXEC)
			{
				// 指定手順までの構成部品を表示し、それ以外を非表示
				datas.func_SetComponentDisp(model, e.RowIndex + 1);
				// 実行した手順までの背景色を変更
				for (int idx = 0; idx < dgv_ProcList.RowCount; idx++)
				{
					// Every row up to and including the executed one is coloured; e.g. executing
					// row index 2 shows step 3 and colours rows 0, 1 and 2, resetting the rest.
					dgv_ProcList.Rows[idx].DefaultCellStyle.BackColor = (idx <= e.RowIndex) ? D_BACK_EXEC : D_BACK_NOLMAL;
				}
			}
			else if (e.ColumnIndex == D_LIDX_SET)
			{
				// 手順の内容設定画面を開く(設定画面が閉じる時にこの画面を再表示)
				Component2 topCmp = ((Configuration)model.GetActiveConfiguration()).GetRootComponent3(true);
				// The step name and its 1-based number go to the setting form, which gets the
				// shared component list by reference.
				string title = (string)dgv_ProcList.Rows[e.RowIndex].Cells[D_LIDX_NAME].Value;
				FrmProcSetting frm = new FrmProcSetting(this, topCmp, e.RowIndex + 1, title, ref datas.allCompList);
				// This form is hidden rather than closed, so its FormClosing and FormClosed
				// handlers do not run while the setting form is open.
				Hide();
				frm.Show();
			}
		}

		/// <summary>
		/// 実行結果のクリア
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_ExecClear_Click(object sender, EventArgs e)
		{
			// 手順の背景色をリセット
			for (int idx = 0; idx < dgv_ProcList.RowCount; idx++)
			{
				// Rows are only touched when their colour differs from the normal colour.
				if (dgv_ProcList.Rows[idx].DefaultCellStyle.BackColor != D_BACK_NOLMAL)
				{
					dgv_ProcList.Rows[idx].DefaultCellStyle.BackColor = D_BACK_NOLMAL;
				}
			}
			// 構成部品のDispStateをすべて初期状態に戻す。
			datas.func_InitComponentDispAll();
		}
		#endregion

		#region 内部メソッド
		/// <summary>
		/// 指定フォルダに書き込み権限があるか
		/// </summary>
		/// <param name="dir">フォルダパス</param>
		/// <returns>書き込み可能は、true</returns>
		private bool func_CanFileCreate(string dir)
		{
			// ファイル生成してチェック
			DateTime time = DateTime.Now;
			// The probe file name uses the current time to the second with a .vav extension.
			string tmpname = time.ToString("yyyyMMddHHmmss") + ".vav";
			string path = Path.Combine(dir, tmpname);
			FileStream fs = null;
			bool ret = true;
			try
			{
				// Success of an exclusive create is taken as proof that the folder is writable;
				// any exception counts as not writable.
				fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
			}
			catch
			{
				fs = null;
				ret = false;
			}
			finally
			{
				// The probe file is closed and deleted only when it was created, so nothing is
				// left behind in the folder.
				if (fs != null)
				{
					fs.Close();
					File.Delete(path);
				}
			}

			return ret;
		}

		/// <summary>
		/// 出力ボタンクリック
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_OutOne_Click(object sender, EventArgs e)
		{
			// 入力チェック
			// 出力先指定チェック
			if (txt_OutPass.Text == "")
			{
				MessageBox.Show(this, Resources.MSG_008, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// 出力先権限チェック
			bool chk = true;
			// A missing folder and a folder that cannot be written to both lead to the same
			// message.
			if (!Directory.Exists(txt_OutPass.Text))
			{
				chk = false;
			}
			else if (!func_CanFileCreate(txt_OutPass.Text))
			{
				chk = false;
			}
			if (!chk)
			{
				MessageBox.Show(this, Resources.MSG_009, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The three flags record prepare, save and restore; all must stay true for the success
			// message.
			bool[] ret = new[] { true, true, true };

			//出力先チェックOKなら出力処理開始
			ModelDoc2 ActiveModel = (ModelDoc2)swApp.ActiveDoc;

			// 出力オプションと出力サイズの修正
			int[] saveOpt = null;
			int[] size = null;
			int iErr = 0;
			int iWarning = 0;
			// If prepare fails the save is skipped, but the restore below still runs.
			ret[0] = func_OutpuImg_Prepar(ActiveModel, out saveOpt, out size);

			// ファイル出力
			if (ret[0])
			{
				//出力ファイル名決定
				//  [yyyyMMddHHmmssfff].[選択中の拡張子]
				DateTime time = DateTime.Now;
				// The file name is the current time down to milliseconds followed by the extension
				// from the combo box text.
				string tmpname = time.ToString("yyyyMMddHHmmssfff");
				//拡張子を候補から取得
				string inputExt = func_OutpuImg_GetExtension();

				// パス+ファイル名+拡張子結合
				string outputName = Path.Combine(txt_OutPass.Text, tmpname + inputExt);
				// SaveAs picks the image type from the extension in outputName.
				ret[1] = func_OutpuImg_Save(ActiveModel, outputName, ref iErr, ref iWarning);
			}

			// 出力オプションの復元
			ret[2] = func_OutpuImg_PostProcess(ActiveModel, saveOpt, size);

			// 終了メッセージ表示
			if (!ret[0] || !ret[1] || !ret[2])
			{
				MessageBox.Show(this, Resources.MSG_009, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MessageBox.Show(this, Resources.MSG_010, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

		}

		/// <summary>
		///選択されている拡張子を取得
		/// </summary>
		/// <returns>出力する画像のフォーマット</returns>
		private string func_OutpuImg_GetExtension()
		{
			// 選択中の拡張子文字取得
			string str = cmb_Format.Text;
			// The extension is the text between the first '(' and the first ')': for "abc(xyz)",
			// '(' is at 3, idx becomes 4, ')' is at 7, and Substring(4, 3) gives "xyz". Without a
			// '(' idx becomes 0 and the text from the start is taken.
			int idx = str.IndexOf('(');
			idx++;
			int length = str.IndexOf(')');
			return str.Substring(idx, length - idx);
		}

		/// <summary>
		///変更点を保持(オプション設定、サイズ設定)をする。
		/// </summary>
		/// <param name="swTopModel">3DモデルDoc</param>
		/// <param name="orgSaveOpt">現在の出力オプション</param>
		/// <param name="orgSize">現在の3D_modelウィンドウのサイズ</param>
		/// <returns>正常終了は、true</returns>
		private bool func_OutpuImg_Prepar(ModelDoc2 swTopModel, out int[] orgSaveOpt, out int[] orgSize)
		{
			// オプション設定の変更
			orgSaveOpt = new int[3];
			try
			{
				// The current values are read before any are changed, so PostProcess can put them
				// back.
				orgSaveOpt[0] = swApp.GetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_0);
				orgSaveOpt[1] = swApp.GetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_1);
				orgSaveOpt[2] = swApp.GetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_2);
				// 出力用の設定値
				swApp.SetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_1, 0);
				// Item 8 is written before 7 and 6 in this sequence.
				swApp.SetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_0, 1);
				swApp.SetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_2, 0);

				// 対象ウィンドウの出力スケールの初期化。
				// 戻す際に復元するために値を保存。

				// 現在Viewの変更（通常表示＆モデル正方形化）
				orgSize = new int[4];
				// Frame state, height, width and FeatureManager width are kept in that order as
				// orgSize[0..3] for PostProcess.
				ModelView currentModelView = (ModelView)swTopModel.ActiveView;
				orgSize[0] = currentModelView.FrameState;
				orgSize[1] = currentModelView.FrameHeight;
				orgSize[2] = currentModelView.FrameWidth;
				// ツリー表示幅の退避
				orgSize[3] = swTopModel.GetFeatureManagerWidth();

				// FrameState 0 is set before the frame is resized below.
				currentModelView.FrameState = 0;

				// 一時的に正方形にする点
				// 現在Viewの縦横サイズどちらか小さい方に統一
				int temp = currentModelView.FrameHeight < currentModelView.FrameWidth ? currentModelView.FrameHeight : currentModelView.FrameWidth;
				// The frame is made square using the smaller side; e.g. height 600 and width 900
				// give a 600 by 600 frame.
				currentModelView.FrameHeight = temp;
				currentModelView.FrameWidth = temp;

				//SolidWorksのツリー表示を非表示
				swTopModel.SetFeatureManagerWidth(0);
				// ズーム To fit
				swTopModel.ViewZoomtofit2();

			}
			catch (Exception)
			{
				// The size is null when this returns false, and the save is then skipped. The saved
				// options stay, so PostProcess can still write them back.
				orgSize = null;
				return false;
			}
			return true;
		}
		/// <summary>
		///  ファイル出力
		/// </summary>
		/// <param name="swTopModel">3DモデルDoc</param>
		/// <param name="fPath">出力パス</param>
		/// <param name="err">エラーコード</param>
		/// <param name="warn">警告コード</param>
		/// <returns>正常終了は、true</returns>
		private bool func_OutpuImg_Save(ModelDoc2 swTopModel, string fPath, ref int err, ref int warn)
		{
			try
			{
				// Success is decided by the result of SaveAs and by exceptions. SaveAs writes its
				// codes into these local copies, so the caller's err and warn keep the values they
				// came in with.
				int errCode = err;
				int warnCode = warn;
				if (!swTopModel.Extension.SaveAs(fPath, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, null, ref errCode, ref warnCode))
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		///  オプション・サイズの復元
		/// </summary>
		/// <param name="swTopModel">3DモデルDoc</param>
		/// <param name="orgSaveOpt">出力オプションの初期情報</param>
		/// <param name="orgSize">現在の3D_modelウィンドウのサイズ</param>
		/// <returns>正常終了は、true</returns>
		private bool func_OutpuImg_PostProcess(ModelDoc2 swTopModel, int[] orgSaveOpt, int[] orgSize)
		{
			try
			{
				// オプション設定の復元(ビューの復元より先に、Prepar が途中で失敗していても戻す)
				swApp.SetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_0, orgSaveOpt[0]);
				swApp.SetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_1, orgSaveOpt[1]);
				swApp.SetUserPreferenceIntegerValue(D_UPREF_SAVEOPT_2, orgSaveOpt[2]);

				// The view is restored in the reverse order of the changes in
				// func_OutpuImg_Prepar, with width before height and the frame state last.
				ModelView currentModelView = (ModelView)swTopModel.ActiveView;
				swTopModel.SetFeatureManagerWidth(orgSize[3]);
				currentModelView.FrameWidth = orgSize[2];
				currentModelView.FrameHeight = orgSize[1];
				currentModelView.FrameState = orgSize[0];
				swTopModel.ViewZoomtofit2();

			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 自動出力ボタンクリック
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">(未使用)</param>
		private void btn_OutAuto_Click(object sender, EventArgs e)
		{
			// 入力チェック
			// 出力先指定チェック
			if (txt_OutPass.Text == "")
			{
				MessageBox.Show(this, Resources.MSG_008, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// 手順登録チェック
			if (dgv_ProcList.RowCount == 0)
			{
				// Unlike single output, the automatic run needs at least one step.
				MessageBox.Show(this, Resources.MSG_011, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// 出力先権限チェック
			bool chk = true;
			if (!Directory.Exists(txt_OutPass.Text))
			{
				chk = false;
			}
			else if (!func_CanFileCreate(txt_OutPass.Text))
			{
				chk = false;
			}
			if (!chk)
			{
				MessageBox.Show(this, Resources.MSG_009, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}


			bool[] ret = new[] { true, true, true };

			//出力先チェックOKなら出力処理開始
			ModelDoc2 ActiveModel = (ModelDoc2)swApp.ActiveDoc;

			int[] saveOpt = null;
			int[] size = null;
			int iErr = 0;
			int iWarning = 0;

			// The progress dialog's range is the number of steps, starting at 0.
			BRIVIMEX.ES.SWAT.Common.ProgressDialog progress = new BRIVIMEX.ES.SWAT.Common.ProgressDialog();
			// 進捗バー起動
			progress.func_SetCount(dgv_ProcList.RowCount, 0, "");
			progress.Show(this, "");

			// 出力オプションと出力サイズの修正
			ret[0] = func_OutpuImg_Prepar(ActiveModel, out saveOpt, out size);

			//出力処理開始
			// ファイル出力
			if (ret[0])
			{
				DateTime time = DateTime.Now;
				// Each automatic run writes into a new subfolder named with the current time down
				// to milliseconds, so runs do not overwrite each other.
				string tmpname = time.ToString("yyyyMMddHHmmssfff");
				// 出力先フォルダ(パス+日時)
				string outputFolder = Path.Combine(txt_OutPass.Text, tmpname);
				//拡張子を候補から取得
				string inputExt = func_OutpuImg_GetExtension();

				string outputName = "";
				string outputHead = "";
				// Directory.CreateDirectory returns the directory's info when it already exists
				// and throws when it cannot be created.
				if (Directory.CreateDirectory(outputFolder) != null)
				{
					// 手順ごとに実行して出力
					for (int i = 0; i < dgv_ProcList.RowCount; i++)
					{
						// Calling the grid handler with the execute column shows the components up
						// to step i + 1 and colours the rows, exactly as a user click would.
						dgv_ProcList_CellContentClick(dgv_ProcList, new DataGridViewCellEventArgs(D_LIDX_EXEC, i));

						//出力ファイル名決定
						//  手順No_手順名．[拡張子]
						outputHead = dgv_ProcList.Rows[i].Cells[D_LIDX_NO].Value.ToString();
						outputHead += "_";
						outputHead += (string)dgv_ProcList.Rows[i].Cells[D_LIDX_NAME].Value;
						// The file name is the step's No, an underscore and the step name, so a
						// step name must be valid as a file name.
						outputName = outputFolder + "\\" + outputHead + inputExt;

						// ファイル出力
						ret[1] = func_OutpuImg_Save(ActiveModel, outputName, ref iErr, ref iWarning);
						if (!ret[1])
						{
							// The first failed save stops the loop; the restore below still runs.
							break;
						}

						// 進捗バー
						progress.func_SetCount(dgv_ProcList.RowCount, i, "");

					}

				}
				else
				{
					ret[1] = false;
				}
			}
			// 出力オプションの復元
			ret[2] = func_OutpuImg_PostProcess(ActiveModel, saveOpt, size);

			// 出力終了後に進捗バー終了
			progress.Close();

			// 終了メッセージ表示
			if (!ret[0] || !ret[1] || !ret[2])
			{
				// Any failed stage shows the same error message.
				MessageBox.Show(this, Resources.MSG_009, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				MessageBox.Show(this, Resources.MSG_010, Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			// ダイアログの状態を戻す
			btn_ExecClear_Click(null, new EventArgs());

		}


		#endregion

	}
}
