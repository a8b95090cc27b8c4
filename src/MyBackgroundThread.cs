/*
 * Wraps a BackgroundWorker built in the constructor and forwards its event arguments to delegates
 * the caller supplies. Start, cancel, progress and status members pass straight through to the
 * worker. The DoWork delegate runs on the worker thread. The completion and progress delegates are
 * attached only when they are given.
 */
using System;
using System.ComponentModel;

namespace Zentelix.WindowsApplication {
    /// <summary>
    /// 自作のバックグラウンドワーカークラス
    /// </summary>
    public class MyBackgroundThread {
        BackgroundWorker bgWorker_;
        /// <summary>
        /// doWork = RunWorkerAsync が呼ばれた時に，bgWorker スレッドで実行
        /// </summary>
        public MyBackgroundThread(Action<DoWorkEventArgs> doWork, Action<RunWorkerCompletedEventArgs> runCompleted = null, Action<ProgressChangedEventArgs> progressChanged = null)
        {
            bgWorker_ = new BackgroundWorker();
            bgWorker_.DoWork += (s, e) => { doWork(e); };
            if (runCompleted != null) bgWorker_.RunWorkerCompleted += (s,e) => { runCompleted(e); };
            if (progressChanged != null) bgWorker_.ProgressChanged += (s, e) => { progressChanged(e); };
            // Both flags are set regardless of which delegates were passed, so ReportProgress and
            // CancelAsync always work. Without these flags BackgroundWorker throws
            // InvalidOperationException on those calls.
            bgWorker_.WorkerReportsProgress = true;
            bgWorker_.WorkerSupportsCancellation = true;
        }
        /// <summary>
        /// bgWorker を実行
        /// </summary>
        public void RunWorkerAsync() {
            // BackgroundWorker throws InvalidOperationException if this is called while IsBusy is
            // still true.
            bgWorker_.RunWorkerAsync();
        }
        /// <summary>
        /// bgWorker 開始後にキャンセル
        /// </summary>
        public void CancelAsync() {
            bgWorker_.CancelAsync();
        }
        /// <summary>
        /// 現在の進捗率を報告．
        /// ラベル等に表示させたいものはこれで．
        /// </summary>
        /// <param name="n">進捗率</param>
        public void ReportProgress(int n = 0) { bgWorker_.ReportProgress(n); }
        /// <summary>
        /// キャンセルを行った場合は，ture を返す．
        /// </summary>
        public bool CancellationPending { get { return bgWorker_.CancellationPending; } }
        /// <summary>
        /// 非同期実行されている場合(bgWorker.IsBusy = true)は，true を返す．
        /// </summary>
        public bool IsBusy { get { return bgWorker_.IsBusy; } }
    }
}
