/*
 * Extension methods parse a TextBox's text into int, float, double or Complex and can test the
 * result with a caller-supplied condition. A null condition accepts any parsed value. Failures go
 * through ErrorMessage, which shows a dialog, focuses the box, selects its text and returns false.
 * A parse failure shows the default message, while a failed condition shows the caller's str,
 * which is empty unless given.
 */
using System;
using System.Numerics;
using System.Windows.Forms;

namespace Zentelix.WindowsApplication {
    /// <summary>
    /// TextBox から値を取得
    /// </summary>
    public static class TextBoxToValue {
        /// <summary>
        /// TextBox から int 型の値を変換
        /// </summary>
        /// <param name="Condition">値が満たすべき条件</param>
        public static bool ToInt(this TextBox tBox, out int x,
                                 Func<int, bool> Condition = null, string str = "") {
            if (!int.TryParse(tBox.Text, out x))
                return ErrorMessage(tBox);
            if (Condition == null || Condition(x)) return true;
            return ErrorMessage(tBox, str);
        }
        /// <summary>
        /// TextBox から float 型の値を変換
        /// </summary>
        /// <param name="Condition">値が満たすべき条件</param>
        public static bool ToFloat(this TextBox tBox, out float x,
                                   Func<float, bool> Condition = null, string str = "") {
            if (!float.TryParse(tBox.Text, out x))
                return ErrorMessage(tBox);
            if (Condition == null || Condition(x)) return true;
            return ErrorMessage(tBox, str);
        }
        /// <summary>
        /// TextBox から double 型の値を変換
        /// </summary>
        /// <param name="Condition">値が満たすべき条件</param>
        public static bool ToDouble(this TextBox tBox, out double x,
                                    Func<double, bool> Condition = null, string str = "") {
            if (!double.TryParse(tBox.Text, out x))
                return ErrorMessage(tBox);
            if (Condition == null || Condition(x)) return true;
            return ErrorMessage(tBox, str);
        }
        /// <summary>
        /// TextBox から複素数を変換
        /// </summary>
        /// <param name="Condition">値が満たすべき条件</param>
        public static bool ToComplex(this TextBox tBox, out Complex x,
                                     Func<Complex, bool> Condition = null, string str = "") {
            // The out parameter must be assigned before any of the early returns below.
            x = 0.0;
            // The text is split on commas, so "3" gives 3 + 0i and "3,4" gives 3 + 4i. More than
            // two parts fails, and so does an empty part such as the one after the comma in "3,".
            string[] s = tBox.Text.Split(',');
            if (s.Length > 2) return ErrorMessage(tBox);
            var d = new double[] { 0, 0 };
            for (int i = 0; i < s.Length; i++)
                if (!double.TryParse(s[i], out d[i])) return ErrorMessage(tBox);
            x = new Complex(d[0], d[1]);
            if (Condition == null || Condition(x)) return true;
            return ErrorMessage(tBox, str);
        }
        /// <summary>エラーメッセージを表示</summary>
        static bool ErrorMessage(TextBox textBox, string msg = "不正な文字列です。") {
            MessageBox.Show(msg, "入力エラー!");
            // Focusing the box and highlighting its whole text lets the user type a corrected
            // value straight over the rejected one.
            textBox.Select();       // テキストボックスに注目させる．
            textBox.SelectAll();    // テキストを全選択
            return false;
        }
    }
}
