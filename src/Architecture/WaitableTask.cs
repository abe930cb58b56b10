using System;
using System.Threading.Tasks;

namespace jalrofen.system
{
    /// <summary>
    /// A task that has run, on the caller's thread, by the time it is constructed.
    /// </summary>
    class WaitableTask : Task
    {
        public WaitableTask(Action action) : base(action)
        {
            RunSynchronously();
        }
    }
}
