/*
 * Builds a separate, modeless tool window holding a progress bar. When a cancel action is given,
 * it also adds a button that calls that action. Show displays the window and resets the bar to
 * zero, and Increment advances the bar one step up to Maximum. Hide only makes the window
 * invisible, so the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zentelix.WindowsApplication {
    /// <summary>
    /// 独自プログレスバー
    /// </summary>
    public class MyProgressBar {
        readonly Form newForm_;
        readonly ProgressBar bar_;
        readonly Button btn_;
        /// <param name="maximum">プロセスバーの maximum</param>
        /// <param name="myAction">キャンセルボタンを押した時の動作</param>
        /// <param name="myStyle">プロセスバーの style</param>
        public MyProgressBar(int maximum, Action myAction = null, ProgressBarStyle myStyle = ProgressBarStyle.Blocks) {
            //----- Form のインスタンス化 -----
            newForm_ = new Form();
            newForm_.FormBorderStyle = FormBorderStyle.FixedToolWindow;   // 境界線固定のツールウィンドウ
            newForm_.Size = new Size(300, 80);                            // サイズを指定
            newForm_.StartPosition = FormStartPosition.CenterScreen;      // 画面のセンター
            newForm_.Text = "　処理中です．";
            newForm_.ControlBox = false;        // コントロールボックス
            //----- プロセスバー -----
            bar_ = new ProgressBar();
            bar_.Style = myStyle;                                                            // スタイル
            // The bar is 30 narrower than the client area, and the Left calculation splits that 30
            // evenly between the two sides. For example, a client width of 290 gives a width of
            // 260 and a Left of (290 - 260) / 2 = 15.
            int width = newForm_.ClientSize.Width - 30;                                     // フォームの長さより 30 小さい幅
            bar_.Size = new Size(width, 23);                                                // サイズ
            bar_.Left = (newForm_.ClientSize.Width - width) / 2;                            // フォーム内のセンター
            bar_.Top = 15;                                                                  // y座標はフォームの座標から 15
            bar_.Maximum = maximum;                                                         // 最大値
            newForm_.Controls.Add(bar_);                                                    // プロセスバーをフォームに表示
            //----- 終了ボタン -----
            if (myAction == null) return;
            newForm_.Size += new Size(0, 30);                 // キャンセルボタンを表示させるためのサイズ調整
            btn_ = new Button();
            btn_.Size = new Size(75, 23);                     // サイズ (フォームの大きさに関係なく一定)
            // The button's right edge lines up with the bar's right edge, because bar_.Left +
            // width - 75 places it 75 pixels left of that edge. At y 52 it sits below the bar,
            // which spans 15 to 38.
            btn_.Location = new Point(bar_.Left + width - btn_.Width, 52);   // プロセスバーの左端から幅分ずれたところが，ボタンの右端
            btn_.Text = "キャンセル";
            btn_.Click += (s, e) => { myAction(); };
            newForm_.Controls.Add(btn_);                      // キャンセルボタンをフォームに表示
        }
        /// <summary>
        /// プロセスバーを表示
        /// </summary>
        public void Show() {
            newForm_.Show();
            if(btn_ != null) btn_.Update();   // キャンセルボタンがあれば再描画
            // The value is reset on every Show, so a reused instance starts again from zero.
            bar_.Value = 0;                   // progressBar の Value を 0 にセット
        }
        /// <summary>
        /// +1(++progressBar)
        /// </summary>
        public void Increment() { if (bar_.Value < bar_.Maximum) bar_.Value++; }
        /// <summary>
        /// progressBar を Visible = false
        /// </summary>
        public void Hide() { newForm_.Visible = false; }
    }
}
