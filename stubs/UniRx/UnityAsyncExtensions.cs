// Stand-in for UniRx.Async's UnityAsyncExtensions (UniTask v1, a package not available outside Unity): awaiting an engine
// operation resumes in the frame update where it is done, or ends cancelled when its token is cancelled first.
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace UniRx.Async
{
    public static class UnityAsyncExtensions
    {
        public static TaskAwaiter GetAwaiter(this AsyncOperation asyncOperation) => asyncOperation.ToUniTask().GetAwaiter();

        public static UniTask ToUniTask(this AsyncOperation asyncOperation, IProgress<float> progress = null,
            PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellation = default)
        {
            if (asyncOperation.isDone)
            {
                return new UniTask(Task.CompletedTask);
            }
            TaskCompletionSource<bool> source = new TaskCompletionSource<bool>();
            PlayerLoopHelper.AddContinuation(() => asyncOperation.isDone || cancellation.IsCancellationRequested, () =>
            {
                progress?.Report(asyncOperation.progress);
                if (asyncOperation.isDone)
                {
                    source.TrySetResult(true);
                }
                else
                {
                    source.TrySetCanceled(cancellation);
                }
            });
            return new UniTask(source.Task);
        }
    }
}
