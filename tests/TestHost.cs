/*
 * Gives each test its own temporary folder, a SldWorks application object with SWATAddIn
 * connected, and helpers to write, open and save XML documents in that folder. Run creates the
 * host on Ui.Run's UI thread and disposes it there. Disposing disconnects the add-in and deletes
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using BRIVIMEX.ES.SWAT.AddIn;
using SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.Tests
{
    /// <summary>
    /// テスト用: 一時フォルダのドキュメントと、アドインを読み込んだスタンドインの SldWorks
    /// </summary>
    public class TestHost : IDisposable
    {
        public readonly string Dir;
        public readonly SldWorks App = new SldWorks();
        public readonly SWATAddIn AddIn = new SWATAddIn();

        public TestHost()
        {
            // A GUID keeps the folders of different tests apart.
            Dir = Path.Combine(Path.GetTempPath(), "swat-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // 環境設定フォルダもテストごとに分ける
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "config"));
            AddIn.ConnectToSW(App, 1);
        }

        /// <summary>
        /// 新しいホストで本体を UI スレッドで実行する(Ui.Run)
        /// </summary>
        public static void Run(Action<TestHost> body)
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    body(h);
                }
            });
        }

        /// <summary>
        /// ドキュメントを書く(相対パス)
        /// </summary>
        public string Write(string name, string xml)
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The name is relative to Dir, missing subfolders such as A or B are created first,
            // and the absolute path is returned.
            File.WriteAllText(path, xml);
            return path;
        }

        public ModelDoc2 Open(string name)
        {
            int err = 0, warn = 0;
            return App.OpenDoc6(Path.Combine(Dir, name), 0, 1, "", ref err, ref warn);
        }

        /// <summary>
        /// ドキュメントを保存し、保存したファイルの XML を返す
        /// </summary>
        public static XElement Save(ModelDoc2 doc)
        {
            int err = 0, warn = 0;
            doc.Save3(1, ref err, ref warn);
            // Reloads the saved file from disk, so the XML shows what Save3 wrote.
            return XElement.Load(doc.GetPathName());
        }

        /// <summary>
        /// アドインで実行中のコマンド(CommandFinished で消える)
        /// </summary>
        public List<object> RunningCommands
        {
            // Reads the add-in's runningCommands field by reflection.
            get { return Ui.Get<List<object>>(AddIn, "runningCommands"); }
        }

        public void Dispose()
        {
            // The add-in is disconnected before the folder is deleted; an IOException while
            // deleting is ignored and leaves the folder behind.
            AddIn.DisconnectFromSW();
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
