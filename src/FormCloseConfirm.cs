/*
 * Asks the user to confirm whenever a registered form starts closing, cancels the close on No, and
 * otherwise runs a stored action. Set attaches the Close handler and fills three static fields
 * that Close reads. Because the fields are shared by every form passed to Set, the latest call
 * decides the text, caption and action for all of them.
 */
using System;
using System.Windows.Forms;

namespace Zentelix.WindowsApplication {
    /// <summary>
    /// Form 終了時の確認(ハンドラ)
    /// </summary>
    public static class FormCloseConfirm {
        static string text_, caption_;
        static Action myAction_;
        /// <summary>
        /// Form  終了時の確認を行う
        /// </summary>
        /// <param name="aForm">確認を行う Form インスタンス</param>
        /// <param name="text">確認のメッセージ(MessageBox の第１引数)</param>
        /// <param name="caption">確認のメッセージの見出し(MessageBox の第２引数)</param>
        /// <param name="myAction">"はい"を選択した時の動作(null...何もしない)</param>
        public static void Set(Form aForm, string text = null, string caption = null, Action myAction = null) {
            aForm.FormClosing += new FormClosingEventHandler(Close);
            text_ = text != null ? text : "終了しますか？" ;
            caption_ = caption != null ? caption : "終了確認" ;
            // An empty lambda replaces a null action so that Close can call it without a null
            // check.
            myAction_ = myAction != null ? myAction : () => { };
        }
        /// <summary>
        /// Form が閉じられる時に，終了確認を行うハンドラ
        /// </summary>
        static void Close(object sender, FormClosingEventArgs e) {
            DialogResult dr = MessageBox.Show(text_, caption_, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (dr == DialogResult.No) { e.Cancel = true; return; }
            myAction_();
        }
    }
}
