/*
 * Tests that CommonProc sets Enabled on every passed control. Do stops at the first cast error
 * after reporting it in a message box answered No. DoEnabled picks the controls to act on before
 * running the action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Zentelix.WindowsApplication.Tests {
    public class CommonProcTests {
        [Fact]
        public void EnableAndDisableSetEveryControl() {
            var t = new TextBox();
            var b = new Button();
            CommonProc.Disable(t, b);
            Assert.False(t.Enabled || b.Enabled);
            CommonProc.Enable(t, b);
            Assert.True(t.Enabled && b.Enabled);
        }

        [Fact]
        public void DoShowsCastErrorAndNoSkipsTheRest() {
            var t1 = new TextBox();
            var t2 = new TextBox();
            var t3 = new TextBox();
            // Answering No to the error box is what keeps Do from reaching t3, as the null Tag at
            // the end shows.
            using (var box = new MessageBoxAnswer(DialogResult.No)) {
                CommonProc.Do(x => {
                    if (x == t2) throw new InvalidCastException("cast");
                    x.Tag = "done";
                }, t1, t2, t3);
                Assert.Equal(new[] { "Do メソッドでエラーが発生。" }, box.Captions);
                Assert.StartsWith("cast", box.Texts[0]);
            }
            Assert.Equal("done", t1.Tag);
            Assert.Null(t3.Tag);
        }

        [Fact]
        public void DoEnabledActsOnControlsEnabledBeforeTheFirstAction() {
            var t1 = new TextBox();
            var t2 = new TextBox { Enabled = false };
            var t3 = new TextBox();
            var reached = new List<Control>();
            // The first call disables t3, yet t3 is still reached, so the enabled set is taken up
            // front; t2, disabled from the start, is skipped.
            CommonProc.DoEnabled(x => { reached.Add(x); t3.Enabled = false; }, t1, t2, t3);
            Assert.Equal(new Control[] { t1, t3 }, reached);
        }
    }
}
