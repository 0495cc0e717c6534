// スタンドイン: ホストの例。SolidWorks の代わりに SldWorks のスタンドインを作り、アドインを ConnectToSW で読み込み、
// 標準入力の1行ごとにホストの操作(ドキュメントを開く・保存・閉じる、コマンド実行)と、ツールが待つ
// ユーザーの CAD 画面での操作(選択、クリック、フィーチャー追加)を行う。ツールのフォームは待つ間も動く。
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.AddIn;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swpublished;

namespace Host
{
    public static class Program
    {
        private static SldWorks swApp;

        [STAThread]
        public static int Main(string[] args)
        {
            swApp = new SldWorks();
            SwAddin addin = new SWATAddIn();
            // SolidWorks passes its own add-in cookie here; this host always passes 1.
            addin.ConnectToSW(swApp, 1);
            Console.WriteLine("commands: " + string.Join(", ", swApp.CommandNames));

            // 標準入力は別スレッドで読み、UIスレッドで順に実行する(モーダル表示中も処理される)
            Control invoker = new Control();
            invoker.CreateControl();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null && line.Trim() != "quit")
                {
                    string command = line.Trim();
                    if (command.StartsWith("wait "))
                    {
                        Thread.Sleep(int.Parse(command.Substring(5)));
                        continue;
                    }
                    invoker.BeginInvoke((Action)(() => Execute(command)));
                }
                invoker.BeginInvoke((Action)(() => Application.Exit()));
            });
            reader.IsBackground = true;
            reader.Start();
            Application.Run();
            addin.DisconnectFromSW();
            return 0;
        }

        /// <summary>
        /// 1行のコマンドを実行する
        /// </summary>
        private static void Execute(string line)
        {
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return;
            }
            Console.WriteLine("> " + line);
            string[] words = line.Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            SwDocument active = (SwDocument)swApp.ActiveDoc;
            int err = 0, warn = 0;
            try
            {
                switch (words[0])
                {
                    case "open":
                        ModelDoc2 doc = swApp.OpenDoc6(Path.GetFullPath(arg), 0, 1, "", ref err, ref warn);
                        Console.WriteLine(doc == null ? "error: cannot open " + arg : "opened " + doc.GetTitle());
                        break;
                    case "new":
                        // 新しい(まだ保存されていない)ドキュメント: new <テンプレートのパス>
                        swApp.NewDocument(Path.GetFullPath(arg), 0, 0, 0);
                        break;
                    case "activate":
                        swApp.ActivateDoc3(arg, false, 0, ref err);
                        break;
                    case "save":
                        active.Save3(1, ref err, ref warn);
                        break;
                    case "close":
                        swApp.QuitDoc(arg.Length > 0 ? arg : active.GetTitle());
                        break;
                    case "docs":
                        foreach (ModelDoc2 d in (object[])swApp.GetDocuments())
                        {
                            Console.WriteLine((d == active ? "* " : "  ") + d.GetPathName() + (d.GetSaveFlag() ? " (changed)" : ""));
                        }
                        break;
                    case "run":
                        Console.WriteLine(swApp.RunCommand(arg) ? "started " + arg : arg + " is not available for the active document");
                        break;
                    case "select":
                        // 選択: select <名前> [append]
                        bool append = arg.EndsWith(" append");
                        active.UserSelect(append ? arg.Substring(0, arg.Length - 7) : arg, append);
                        break;
                    case "click":
                        // ビューでのクリック: click <x> <y>(シート上の座標、メートル)
                        string[] xy = arg.Split(' ');
                        active.UserClick(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture));
                        break;
                    case "addfeature":
                        // フィーチャー追加: addfeature <Feature 要素の XML>(追加の通知が出る)
                        ((SwPart)active).UserAddFeature(arg);
                        break;
                    case "forms":
                        foreach (Form f in Application.OpenForms)
                        {
                            Console.WriteLine(f.Name + " \"" + f.Text + "\"" + (f.Visible ? "" : " (hidden)"));
                        }
                        break;
                    default:
                        Console.WriteLine("error: unknown command " + words[0]);
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
            }
        }
    }
}
