/*
 * Collects the radio buttons that are direct children of one control. It reports the text of the
 * checked button after passing it through a transform, which defaults to returning the text
 * unchanged. IsChecked compares that transformed text with the strings it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Zentelix.WindowsApplication {
    /// <summary>
    /// ラジオボタンをグループ化
    /// </summary>
    public class RadioGroup {
        /// <summary>
        /// The OfType query is kept unevaluated, so each read of Checked re-scans the control's
        /// current children.
        /// </summary>
        readonly IEnumerable<RadioButton> rButtons_;
        readonly Func<string, string> Fx_ = str => str;
        /// <param name="ctrl">RadioButtons が属する Control</param>
        public RadioGroup(Control ctrl)
            { rButtons_ = ctrl.Controls.OfType<RadioButton>(); }
        /// <param name="ctrl">RadioButtons が属する Control</param>
        /// <param name="Fx">引数(RadioButton.Text)を変換する関数</param>
        public RadioGroup(Control ctrl, Func<string, string> Fx)
            : this(ctrl) { Fx_ = Fx; }
        /// <summary>
        /// チェックされている RadioButton.Text
        /// </summary>
        public string Checked {
            get {
                RadioButton c = rButtons_.FirstOrDefault(x => x.Checked);
                // When no button is checked, a message box appears and null is returned. IsChecked
                // then returns false unless one of its arguments is null.
                if (c == null) {
                    MessageBox.Show("チェックされている RadioButton は存在しません．");
                    return null;
                }
                return Fx_(c.Text);
            }
        }
        /// <summary>
        /// Checked に引数と同じ文字列が含まれている場合，True(bool 型)を返す
        /// </summary>
        public bool IsChecked(params string[] str) { 
            string c = Checked;
            return str.Any(s => s == c); 
        }
    }
}
