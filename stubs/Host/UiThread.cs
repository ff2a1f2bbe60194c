// The stand-in for the MAUI platform: its one UI thread, with the dispatcher and the
// SynchronizationContext that queue work to that thread's loop.
using System.Collections.Concurrent;
using Microsoft.Maui.Dispatching;

namespace BridaVel.Host;

public sealed class UiThread : SynchronizationContext, IDispatcher, IDispatcherProvider, IDisposable
{
    [ThreadStatic] private static UiThread? current;

    private readonly BlockingCollection<Action> _queue = new();
    private readonly Thread _thread;
    private readonly ManualResetEventSlim _idle = new();
    private int _operations;
    private bool _ran;
    private Exception? _error;

    public UiThread()
    {
        _thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
        _thread.Start();
    }

    public bool IsDispatchRequired => Thread.CurrentThread != _thread;

    /// <summary>
    /// Runs the action on the UI thread and returns once its queue is empty and every async
    /// handler that it started has finished. An exception thrown there is thrown here again.
    /// </summary>
    public void Run(Action action)
    {
        _idle.Reset();
        _queue.Add(() => { action(); _ran = true; });
        _idle.Wait();
        _ran = false;
        if (_error is { } error)
        {
            _error = null;
            throw new InvalidOperationException("The UI thread failed.", error);
        }
    }

    private void Loop()
    {
        current = this;
        SetSynchronizationContext(this);
        foreach (var action in _queue.GetConsumingEnumerable())
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                _error = e;
                _ran = true;
            }

            if (_ran && _queue.Count == 0 && (_operations == 0 || _error is not null))
            {
                _idle.Set();
            }
        }
    }

    public override void Post(SendOrPostCallback d, object? state) => _queue.Add(() => d(state));

    public override void Send(SendOrPostCallback d, object? state)
    {
        if (IsDispatchRequired)
        {
            throw new NotSupportedException("Send is only for the UI thread itself.");
        }

        d(state);
    }

    // An async void method counts itself here, so Run waits for the click and tap handlers.
    public override void OperationStarted() => Interlocked.Increment(ref _operations);

    public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

    public bool Dispatch(Action action)
    {
        _queue.Add(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => _queue.Add(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException("The app starts no dispatcher timer.");

    public IDispatcher? GetForCurrentThread() => current;

    public void Dispose() => _queue.CompleteAdding();
}
