using System;
using System.Threading.Tasks;

namespace jalrofen.system
{
    // A task that has already run, on the caller's thread, when it is constructed.
    class WaitableTask : Task
    {
        public WaitableTask(Action action) : base(action)
        {
            RunSynchronously();
        }
    }
}
