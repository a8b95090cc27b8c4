using System.Windows.Forms;

namespace Zentelix.WindowsApplication {
    /// <summary>
    /// Form 上において，Enter キーを Tab のような動きをさせるクラス
    /// </summary>
    public static class EnterToTab {
        /// <summary>
        /// Form 上で Enter キーを押すと次のコントロールへ移動させる
        /// </summary>
        public static void Set(Form form) {
            // KeyPreview lets the form see Enter before the focused control handles it.
            form.KeyPreview = true;
            form.KeyPress += (s, e) => {
                // Enter arrives in KeyPress as a carriage return.
                if (e.KeyChar != '\r') return;  // Enter 以外は処理しない．
                // Only Shift on its own moves backward; Shift combined with other modifiers still
                // moves forward.
                form.SelectNextControl(form.ActiveControl, !(Control.ModifierKeys == Keys.Shift), true, true, true);
                //   第１引数 : 現在のアクティブなコントロール
                //   第２引数 : true なら次へ，Shift 押下時は前へ移動
                //   第３引数 : true なら TabStop が true のコントロールのみ対象
                //   第４引数 : true なら子コントロールも対象
                //   第５引数 : true なら最後のコントロールから最初へ戻る
                e.Handled = true;
            };
        }
    }
}
