/*
 * Wraps a System.Timers.Timer so callers can set the interval in milliseconds, start, stop, and
 * attach or detach Elapsed handlers. The timer raises Elapsed on a thread pool thread, and
 * detaching needs the same delegate instance that was attached.
 */
using System.Timers;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Services;

public class TimerService : ITimerService
{
    private readonly Timer _timer;

    public TimerService()
    {
        _timer = new Timer();
    }

    public void SetInterval(double interval)
    {
        _timer.Interval = interval;
    }

    public void Start()
    {
        _timer.Start();
    }

    public void Stop()
    {
        _timer.Stop();
    }

    public void AttachElapsed(ElapsedEventHandler elapsed)
    {
        _timer.Elapsed += elapsed;
    }

    public void DetachElapsed(ElapsedEventHandler elapsed)
    {
        _timer.Elapsed -= elapsed;
    }
}
