/*
 * Tests the form helpers. EnterToTab moves focus on Enter and wraps. FormCloseConfirm asks before
 * closing, with custom or default texts, and runs its action only on Yes. MyProgressBar's window
 * is found by title among the open forms; it stops counting at its maximum and has a cancel button
 * only when given an action.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zentelix.WindowsApplication.Tests {
    public class FormTests {
        /// <summary>KeyPress をフォームに起こすためのフォーム</summary>
        class KeyForm : Form {
            public KeyPressEventArgs Press(char c) {
                var e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return e;
            }
        }

        [Fact]
        public void EnterMovesToTheNextControlAndWraps() {
            using (var f = new KeyForm()) {
                var t1 = new TextBox { TabIndex = 0 };
                var t2 = new TextBox { TabIndex = 1 };
                f.Controls.AddRange(new Control[] { t1, t2 });
                EnterToTab.Set(f);
                f.Show();
                // The form is shown and t1 made active so Enter has a starting control to move
                // from.
                f.ActiveControl = t1;
                Assert.True(f.Press('\r').Handled);
                Assert.Same(t2, f.ActiveControl);
                // From t2, the last tab stop, Enter wraps back to t1.
                f.Press('\r');
                Assert.Same(t1, f.ActiveControl);
                // Other keys stay unhandled and leave focus where it was.
                Assert.False(f.Press('a').Handled);
                Assert.Same(t1, f.ActiveControl);
            }
        }

        [Fact]
        public void CloseAsksAndOnlyYesClosesAndRunsTheAction() {
            int ran = 0;
            var f = new Form();
            FormCloseConfirm.Set(f, "保存せずに終了？", "確認", () => ran++);
            f.Show();
            using (var box = new MessageBoxAnswer(DialogResult.No)) {
                f.Close();
                Assert.Equal(new[] { "確認" }, box.Captions);
                Assert.Equal(new[] { "保存せずに終了？" }, box.Texts);
            }
            // Answering No cancels the close, so the form is not disposed and the action has not
            // run.
            Assert.False(f.IsDisposed);
            Assert.Equal(0, ran);
            using (new MessageBoxAnswer(DialogResult.Yes))
                f.Close();
            Assert.True(f.IsDisposed);
            Assert.Equal(1, ran);
        }

        [Fact]
        public void CloseAsksWithDefaultTexts() {
            var f = new Form();
            FormCloseConfirm.Set(f);
            f.Show();
            using (var box = new MessageBoxAnswer(DialogResult.Yes)) {
                f.Close();
                Assert.Equal(new[] { "終了確認" }, box.Captions);
                Assert.Equal(new[] { "終了しますか？" }, box.Texts);
            }
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void ProgressBarCountsToMaximumAndCancels() {
            int cancelled = 0;
            var p = new MyProgressBar(3, () => cancelled++);
            p.Show();
            var w = Application.OpenForms.Cast<Form>().Single(x => x.Text == "　処理中です．");
            try {
                var bar = w.Controls.OfType<ProgressBar>().Single();
                Assert.Equal(0, bar.Value);
                // Five increments with a maximum of 3 leave the value at 3, so Increment stops at
                // the maximum.
                for (int i = 0; i < 5; i++) p.Increment();
                Assert.Equal(3, bar.Value);
                w.Controls.OfType<Button>().Single(x => x.Text == "キャンセル").PerformClick();
                Assert.Equal(1, cancelled);
                // Cancel only calls the action and leaves the window visible; hiding it is up to
                // the caller.
                Assert.True(w.Visible);
                p.Hide();
                Assert.False(w.Visible);
                p.Show();
                Assert.True(w.Visible);
                // Showing it again starts the bar back at 0.
                Assert.Equal(0, bar.Value);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void ProgressBarHasNoButtonWithoutAction() {
            new MyProgressBar(10).Show();
            var w = Application.OpenForms.Cast<Form>().Single(x => x.Text == "　処理中です．");
            w.Close();
            Assert.Empty(w.Controls.OfType<Button>());
        }
    }
}
