/*
 * Declares a timer abstraction whose elapsed callbacks are System.Timers ElapsedEventHandler
 * delegates, added and removed through attach and detach.
 */
using System.Timers;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Services
{
    public interface ITimerService{
        void SetInterval(double interval);

        void Start();
        void Stop();

        void AttachElapsed(ElapsedEventHandler elapsed);
        void DetachElapsed(ElapsedEventHandler elapsed);
    }
}
