/*
 * Holds a counter whose Push hands out the current value and then advances it by one. The step is
 * guarded by a write lock only when Wrapper was true at construction.
 */
using System;
using System.Threading;

namespace Project_habSock3t.Components
{
    class SafeInteger
    {
        public int Index { get; private set; } // Value
        public ReaderWriterLockSlim Lock { get; private set; } // Asynchronous Lock (read/write)
        public bool Wrapper { get; private set; } // If Async is true

        public SafeInteger(int Index, bool Wrapper)
        {
            this.Index = Index;
            Lock = new ReaderWriterLockSlim();
            this.Wrapper = Wrapper;
        }

        public int Push() // + 1
        {
            if (Wrapper)
                Lock.EnterWriteLock();

            // Post-increment: with Index 5, Push returns 5 and leaves Index at 6.
            int returnIndex = this.Index++;

            if (Wrapper)
                Lock.ExitWriteLock();

            return returnIndex;
        }
    }
}
