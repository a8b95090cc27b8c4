using System;
using System.Windows.Forms;
using System.Linq;

namespace Zentelix.WindowsApplication {
    /// <summary>
    /// Form.cs での共通動作をラッピングしたもの
    /// </summary>
    public static class CommonProc {
        /// <summary>
        /// コントロール Enable
        /// </summary>
        public static void Enable(params Control[] c) { Do(x => x.Enabled = true, c); }
        /// <summary>
        /// コントロール Disable
        /// </summary>
        public static void Disable(params Control[] c) { Do(x => x.Enabled = false, c); }
        /// <summary>
        /// param Control[] c の Enabled が true ならば，処理するためのメソッド
        /// </summary>
        public static void DoEnabled(Action<Control> myAction, params Control[] c) {
            // The Enabled filter is applied once, before any action runs.
            foreach(Control s in c.Where(e => e.Enabled).ToArray())
                Do(myAction, s);
        }
        /// <summary>
        /// param Control[] c に対して，何らかの処理を行う
        /// </summary>
        public static void Do(Action<Control> myAction, params Control[] c) {
            // The catch covers the whole loop, so a cast failure skips the remaining controls.
            try {
                foreach (Control s in c)
                    myAction(s);
            }
            catch (InvalidCastException ex) {
                DialogResult dr = MessageBox.Show(ex.Message + "\n\n強制終了しますか？", "Do メソッドでエラーが発生。", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                // Environment.Exit ends the process at once, and FormClosing handlers are not
                // raised.
                if (dr == DialogResult.Yes) Environment.Exit(0);
            }
        }
    }
}
