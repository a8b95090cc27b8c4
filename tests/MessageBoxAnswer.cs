/*
 * Lets tests run code that opens message boxes. A 20 ms timer polls the open forms for Mono
 * message box forms. It records each box's caption and text once, then closes the box with the
 * given answer. Disposing stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono の Windows Forms は UI スレッドを１つしか持てないので，テストは順に走らせる．
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zentelix.WindowsApplication.Tests {
    /// <summary>
    /// MessageBox.Show の前に開始し，開かれた MessageBox の見出しと本文を記録して answer で閉じる Timer
    /// </summary>
    sealed class MessageBoxAnswer : IDisposable {
        public readonly List<string> Captions = new List<string>();
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// Remembers boxes already handled, so a box still open on a later tick is not recorded
        /// twice.
        /// </summary>
        readonly List<Form> answered_ = new List<Form>();
        readonly Timer timer_ = new Timer { Interval = 20 };

        public MessageBoxAnswer(DialogResult answer) {
            timer_.Tick += (s, e) => {
                // ToArray takes a snapshot, so the loop is unaffected if answering a box removes
                // it from OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) {
                    if (f.GetType().Name != "MessageBoxForm" || answered_.Contains(f)) continue;
                    answered_.Add(f);
                    Captions.Add(f.Text);
                    // Mono の MessageBoxForm は本文を Label ではなく，このフィールドに持つ．
                    Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = answer;
                }
            };
            timer_.Start();
        }

        public void Dispose() { timer_.Dispose(); }
    }
}
