/*
 * Tests MyBackgroundThread under a Windows Forms synchronization context. Work runs off the UI
 * thread while progress and completion come back to it, and CancelAsync ends a running job with
 * Cancelled set and IsBusy false. The constructor installs the context and Dispose restores the
 * previous one. Callbacks arrive only when messages are pumped, which PumpUntil does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Zentelix.WindowsApplication.Tests {
    public class MyBackgroundThreadTests : IDisposable {
        readonly SynchronizationContext old_ = SynchronizationContext.Current;
        readonly int ui_ = Thread.CurrentThread.ManagedThreadId;

        // プログラムと同じく，UI スレッドの同期コンテキストの上で作る．
        public MyBackgroundThreadTests() {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose() { SynchronizationContext.SetSynchronizationContext(old_); }

        /// <summary>
        /// Pumps messages every 5 ms for at most 10 seconds, then fails the test if the condition
        /// still does not hold.
        /// </summary>
        static void PumpUntil(Func<bool> done) {
            var w = Stopwatch.StartNew();
            while (!done() && w.ElapsedMilliseconds < 10000) { Application.DoEvents(); Thread.Sleep(5); }
            Assert.True(done());
        }

        [Fact]
        public void WorkRunsOffTheUiThreadAndReportsBack() {
            int workThread = 0, doneThread = 0;
            var progress = new List<int>();
            object result = null;
            MyBackgroundThread bg = null;
            bg = new MyBackgroundThread(
                e => { workThread = Thread.CurrentThread.ManagedThreadId; bg.ReportProgress(50); e.Result = "done"; },
                e => { doneThread = Thread.CurrentThread.ManagedThreadId; result = e.Result; },
                e => progress.Add(e.ProgressPercentage));
            bg.RunWorkerAsync();
            PumpUntil(() => result != null);
            Assert.NotEqual(ui_, workThread);
            // Completion runs on the test's own thread because the context was installed before
            // the worker was built.
            Assert.Equal(ui_, doneThread);
            Assert.Equal(new[] { 50 }, progress);
            Assert.Equal("done", result);
        }

        [Fact]
        public void CancelAsyncEndsWithCancelled() {
            RunWorkerCompletedEventArgs done = null;
            MyBackgroundThread bg = null;
            bg = new MyBackgroundThread(e => {
                while (!bg.CancellationPending) Thread.Sleep(5);
                e.Cancel = true;
            }, e => done = e);
            bg.RunWorkerAsync();
            Assert.True(bg.IsBusy);
            bg.CancelAsync();
            PumpUntil(() => done != null);
            Assert.True(done.Cancelled);
            Assert.False(bg.IsBusy);
        }
    }
}
