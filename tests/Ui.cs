/*
 * Runs each test body on an STA thread whose WinForms timer answers forms from a FIFO queue of
 * steps. Answer and On enqueue steps before the code that shows the form runs. Every 30 ms, Tick
 * compares the head step with the topmost visible form and, on a match, posts the step's action to
 * that form; this also works inside modal loops. All state is static, which is why test
 * parallelization is disabled for the assembly. The first failure from a step or the body is
 * rethrown on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIVIMEX.ES.SWAT.Tests
{
    /// <summary>
    /// テスト用: UIスレッドでテストを実行し、表示されたフォームやメッセージボックスに順に応答する
    /// </summary>
    public static class Ui
    {
        private class Step
        {
            internal Func<Form, bool> Match;
            internal Action<Form> Act;
        }

        private static readonly Queue<Step> steps = new Queue<Step>();
        /// <summary>
        /// Holds the first exception from the body or a step; later ones are dropped by the ??
        /// assignments.
        /// </summary>
        private static Exception failure;

        /// <summary>
        /// 答えたメッセージボックスの本文
        /// </summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// 本体をメッセージループのあるスレッドで実行する。残った応答や例外はテストの失敗。
        /// </summary>
        public static void Run(Action body)
        {
            Thread t = new Thread(() =>
            {
                // A Forms timer only ticks while this thread pumps messages, which happens inside
                // modal loops and in WaitFor.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 30 };
                timer.Tick += (s, e) => Tick();
                timer.Start();
                try
                {
                    body();
                    // Keeps pumping until every queued step has been used and none is still
                    // posted, or a failure occurred; leftover steps end in WaitFor's timeout,
                    // which becomes the failure.
                    WaitFor(() => (steps.Count == 0 && !pending) || failure != null);
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                }
                finally
                {
                    timer.Stop();
                    // Forms left open are disposed so that the next test starts with none.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        f.Dispose();
                    }
                    steps.Clear();
                }
            });
            // WinForms and its dialogs need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            // The shared static state is reset before each thread starts.
            Messages.Clear();
            failure = null;
            pending = false;
            t.Start();
            if (!t.Join(120000))
            {
                throw new TimeoutException("UI test did not finish");
            }
            if (failure != null)
            {
                // ExceptionDispatchInfo rethrows with the original stack trace, so the test
                // reports the line that actually failed.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// 最前面のフォームが次の応答に合えば実行する(実行中のモーダル表示の中でも動く)
        /// </summary>
        private static void Tick()
        {
            // Skips while a posted action has not started, so no step is started twice.
            if (pending)
            {
                return;
            }
            // OpenForms keeps the order in which forms opened, so the last visible one is on top,
            // such as a message box over FrmFiles.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            Step step = steps.Count > 0 ? steps.Peek() : null;
            if (step == null && top != null && top.GetType().Name == "MessageBoxForm")
            {
                // 応答を用意していないメッセージは失敗
                step = new Step { Act = f => { throw new Xunit.Sdk.XunitException("unexpected message: " + MessageText(f)); } };
            }
            else if (step == null || top == null || !step.Match(top))
            {
                // The head step waits until its form comes to the top; a step is dequeued only
                // when it matches.
                return;
            }
            else
            {
                steps.Dequeue();
            }
            // タイマーの処理中は次のタイマーが来ないため、応答はメッセージとして後で実行する
            pending = true;
            top.BeginInvoke((Action)(() =>
            {
                pending = false;
                try
                {
                    step.Act(top);
                }
                catch (Exception ex)
                {
                    // 失敗したら残りを捨て、開いているフォームを閉じてモーダル表示を終わらせる
                    failure = failure ?? ex;
                    steps.Clear();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    {
                        f.DialogResult = DialogResult.Cancel;
                        f.Close();
                    }
                }
            }));
        }

        /// <summary>
        /// True from posting an action until it starts; read by Tick and by Run's final wait.
        /// </summary>
        private static bool pending;

        private static string MessageText(Form f)
        {
            // Reads the message box form's private msgbox_text field.
            return (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// 次に表示されるメッセージボックスに answer で答える
        /// </summary>
        public static void Answer(DialogResult answer)
        {
            // Matches any message box, so answers must be queued in the order the messages appear;
            // setting DialogResult closes the modal box.
            steps.Enqueue(new Step
            {
                Match = f => f.GetType().Name == "MessageBoxForm",
                Act = f =>
                {
                    Messages.Add(MessageText(f));
                    f.DialogResult = answer;
                }
            });
        }

        /// <summary>
        /// 次に T のフォームが最前面になった時に action を実行する
        /// </summary>
        public static void On<T>(Action<T> action) where T : Form
        {
            // Matches by type, subclasses of T included.
            steps.Enqueue(new Step { Match = f => f is T, Act = f => action((T)f) });
        }

        /// <summary>
        /// 条件が成り立つまでメッセージを処理しながら待つ
        /// </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    // The timeout text lists the open forms and the message texts, to show where
                    // the test stopped.
                    throw new TimeoutException("waiting for the UI: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name == "MessageBoxForm" ? "message " + MessageText(f) : f.GetType().Name)));
                }
                // DoEvents lets timer ticks and posted steps run while the caller waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 開いているフォーム T(無ければ null)
        /// </summary>
        public static T Form<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// フォームの非公開フィールド(コントロール等)
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            // GetField returns null for an unknown name, so a misspelled field shows up as a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// グリッドのセルのイベント(handler は OnCellClick、OnCellContentClick、OnCellDoubleClick など)
        /// </summary>
        public static void ClickCell(DataGridView grid, string handler, int column, int row)
        {
            // Calls the grid's non-public event method by name, raising the cell event without any
            // mouse input.
            typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        /// <summary>
        /// ボタンを押す
        /// </summary>
        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }
    }
}
