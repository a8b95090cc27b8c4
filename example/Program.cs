/*
 * Builds one form whose radio buttons pick a delay per step and whose text box gives a count.
 * Start counts from 1 to that number on a background worker while a progress window advances and
 * offers cancel. The inputs are disabled during the run and re-enabled in the completion callback,
 * which also writes the outcome into the result label. Enter moves focus between controls, and
 * closing the form asks first.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Zentelix.WindowsApplication.Example {
    /// <summary>
    /// ライブラリの各クラスを１つのフォームにつないだ例
    /// </summary>
    static class Program {
        [STAThread]
        static void Main() {
            var form = new Form { Text = "Zentelix.WindowsApplication の例", ClientSize = new Size(320, 170) };
            var group = new GroupBox { Text = "１つ数える間隔", Location = new Point(10, 10), Size = new Size(140, 110) };
            string[] waits = { "5 ms", "20 ms", "50 ms" };
            for (int i = 0; i < waits.Length; i++)
                group.Controls.Add(new RadioButton { Text = waits[i], Location = new Point(10, 20 + 28 * i), Checked = i == 1 });
            var label = new Label { Text = "数える数", Location = new Point(170, 15), AutoSize = true };
            var count = new TextBox { Text = "100", Location = new Point(170, 40), Width = 140 };
            var start = new Button { Text = "開始", Location = new Point(170, 80), Width = 140 };
            var result = new Label { Location = new Point(10, 135), AutoSize = true };
            form.Controls.AddRange(new Control[] { group, label, count, start, result });

            EnterToTab.Set(form);
            FormCloseConfirm.Set(form, myAction: () => Console.WriteLine("終了しました。"));
            // The selector keeps only the text before the space, so the default "20 ms" yields
            // "20", which int.Parse later turns into the pause.
            var wait = new RadioGroup(group, s => s.Split(' ')[0]);

            start.Click += (s, e) => {
                string ms = wait.Checked;
                int n;
                // Nothing starts when no button is checked or the count is not an integer above 0;
                // the tests show ToInt then shows an error box.
                if (ms == null || !count.ToInt(out n, x => x > 0, "1 以上の整数を入力してください。")) return;
                int pause = int.Parse(ms);
                CommonProc.Disable(group, count, start);
                // The worker is declared null first so the bar's cancel lambda can capture it; it
                // is assigned before the bar is shown, so a cancel click reaches the real worker.
                MyBackgroundThread worker = null;
                var bar = new MyProgressBar(n, () => worker.CancelAsync());
                worker = new MyBackgroundThread(
                    w => {
                        for (int i = 1; i <= n; i++) {
                            // Cancellation is checked once per step, so it takes effect within one
                            // pause; setting Cancel lets the completion callback see Cancelled.
                            if (worker.CancellationPending) { w.Cancel = true; return; }
                            Thread.Sleep(pause);
                            worker.ReportProgress(i);
                        }
                        w.Result = n;
                    },
                    w => {
                        bar.Hide();
                        CommonProc.Enable(group, count, start);
                        // With a count of 100 and no cancel, this shows "100 まで数えました。".
                        result.Text = w.Cancelled ? "キャンセルしました。" : w.Result + " まで数えました。";
                    },
                    p => bar.Increment());
                bar.Show();
                worker.RunWorkerAsync();
            };
            Application.Run(form);
        }
    }
}
