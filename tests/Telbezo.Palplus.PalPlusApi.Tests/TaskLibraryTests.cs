/*
 * Exercises the library's own task type and cancellation sources, which the aliases bring in under
 * the same names as the framework types. Each test starts work on the pool and waits for it
 * through an event, through Wait or through a joined thread. It then reads the Terminated and
 * Failed flags and the stored exception.
 */
using System.Threading;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.Task;
using Xunit;
using CancellationTokenSource = Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource;
using TaskCreationOptions = Telbezo.Palplus.PalPlusApi.Task.TaskCreationOptions;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    public class TaskLibraryTests
    {
        [Fact]
        public void StartsTasksRunsContinuationsAndObservesCancellation()
        {
            int value = 0;
            var continued = new ManualResetEvent(false);
            // The body and the continuation run on pool threads, so both additions go through
            // Interlocked; 20 plus 22 gives the expected 42 only if both ran.
            var task = Task.Task.Factory.StartNew(() => Interlocked.Add(ref value, 20));
            task.ContinueWith(t => { Interlocked.Add(ref value, 22); continued.Set(); });
            Assert.True(continued.WaitOne(60000)); // the pool may be held by the other test classes for seconds
            Assert.Equal(42, value);
            Assert.True(task.Terminated);
            Assert.False(task.Failed);

            // Cancelling a source also cancels the sources linked to it.
            var source = new CancellationTokenSource();
            var linked = CancellationTokenSource.CreateLinkedTokenSource(source.Token);
            var token = linked.Token;
            // The loop polls the linked token every 5 ms, so it ends only once cancelling the
            // parent source has reached the linked token.
            var loop = Task.Task.Factory.StartNew(() => { while (!token.IsCancellationRequested) Thread.Sleep(5); }, token, TaskCreationOptions.None);
            source.Cancel();
            loop.Wait();
            Assert.True(loop.Terminated);
        }

        [Fact]
        public void AFailingTaskGivesItsLocalizedRuntimeError()
        {
            var task = new Task<IActivityResultData>(() => { throw new PalActivityRuntimeError("tray missing", PalError.UnknownError, null, new object[0]); });
            task.Start();
            task.Wait();

            Assert.True(task.Failed);
            var message = task.GetLocalizedRuntimeError();
            Assert.NotNull(message);
            // The localized message has to include the error code id of the stored PalException,
            // which is how the text is tied to the failure.
            Assert.Contains(((PalException)task.Exception).ErrorCodeId.ToString(), message);
        }

        [Fact]
        public void ATaskFailingWithAnyExceptionCompletesAsFailed()
        {
            var task = new Task.Task(() => { throw new System.InvalidOperationException("no tray"); });
            task.Start();
            // Wait runs on a background thread that is joined with a timeout, so a task that never
            // completes fails the test instead of blocking the run, and the thread cannot keep the
            // process alive.
            var waiter = new Thread(task.Wait) { IsBackground = true };
            waiter.Start();
            Assert.True(waiter.Join(60000));

            Assert.True(task.Failed);
            Assert.IsType<System.InvalidOperationException>(task.Exception);
        }
    }
}
