using System.Numerics;
using System.Windows.Forms;
using Xunit;

namespace Zentelix.WindowsApplication.Tests {
    public class InputTests {
        /// <summary>
        /// Starts with no button checked; each test checks one if it needs one.
        /// </summary>
        static GroupBox Fruits() {
            var g = new GroupBox();
            foreach (var s in new[] { "Apple", "Banana", "Cherry" })
                g.Controls.Add(new RadioButton { Text = s });
            return g;
        }

        [Fact]
        public void RadioGroupReadsTheCheckedButton() {
            var g = Fruits();
            ((RadioButton)g.Controls[1]).Checked = true;
            var r = new RadioGroup(g);
            Assert.Equal("Banana", r.Checked);
            Assert.True(r.IsChecked("Apple", "Banana"));
            Assert.False(r.IsChecked("Cherry"));
            // The selector transforms the checked text before Checked returns it.
            Assert.Equal("BANANA", new RadioGroup(g, s => s.ToUpper()).Checked);
        }

        [Fact]
        public void RadioGroupWarnsOnceWhenNothingIsChecked() {
            var r = new RadioGroup(Fruits());
            using (var box = new MessageBoxAnswer(DialogResult.OK)) {
                Assert.Null(r.Checked);
                Assert.False(r.IsChecked("Apple", "Banana", "Cherry"));
                // There are two warnings, one from Checked and one from IsChecked, so each read
                // warns once.
                Assert.Equal(new[] { "チェックされている RadioButton は存在しません．", "チェックされている RadioButton は存在しません．" }, box.Texts);
            }
        }

        [Fact]
        public void TextBoxReadsGoodText() {
            Assert.True(new TextBox { Text = "42" }.ToInt(out int i, x => x > 0, "正の数"));
            Assert.Equal(42, i);
            Assert.True(new TextBox { Text = "1.5" }.ToFloat(out float f));
            Assert.Equal(1.5f, f);
            Assert.True(new TextBox { Text = "-2.25" }.ToDouble(out double d));
            Assert.Equal(-2.25, d);
            // Complex text is real and imaginary parts split by a comma; a lone number, as in the
            // next case, gives an imaginary part of 0.
            Assert.True(new TextBox { Text = "1.5,-2" }.ToComplex(out Complex c));
            Assert.Equal(new Complex(1.5, -2), c);
            Assert.True(new TextBox { Text = "3" }.ToComplex(out c));
            Assert.Equal(new Complex(3, 0), c);
        }

        /// <summary>入力エラー! の本文を返し，テキストが全選択されていることを確かめる</summary>
        static string Rejected(string text, System.Func<TextBox, bool> read) {
            using (var f = new Form())
            using (var box = new MessageBoxAnswer(DialogResult.OK)) {
                var t = new TextBox { Text = text };
                f.Controls.Add(t);
                f.Show();
                Assert.False(read(t));
                Assert.Equal(new[] { "入力エラー!" }, box.Captions);
                Assert.Equal(text.Length, t.SelectionLength);
                return box.Texts[0];
            }
        }

        [Fact]
        public void TextBoxRejectsBadText() {
            Assert.Equal("不正な文字列です。", Rejected("12a", t => t.ToInt(out _)));
            Assert.Equal("不正な文字列です。", Rejected("x", t => t.ToFloat(out _)));
            Assert.Equal("不正な文字列です。", Rejected("1,y", t => t.ToComplex(out _)));
            // Three parts are rejected with the same message as a non-numeric part.
            Assert.Equal("不正な文字列です。", Rejected("1,2,3", t => t.ToComplex(out _)));
        }

        [Fact]
        public void TextBoxShowsTheFailedConditionsMessage() {
            // When a condition fails, the box shows the caller's message instead of the generic
            // one.
            Assert.Equal("10 以下の値を入力", Rejected("11", t => t.ToInt(out _, x => x <= 10, "10 以下の値を入力")));
            Assert.Equal("正の値", Rejected("-1.5", t => t.ToDouble(out _, x => x > 0, "正の値")));
            Assert.Equal("実部は正", Rejected("-1,1", t => t.ToComplex(out _, x => x.Real > 0, "実部は正")));
        }
    }
}
