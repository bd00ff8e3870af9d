/*
 * Hands out offsets into one shared byte array through a stack of ints. For Capacity 2 and
 * Buffersize 100, the array holds 400 bytes and offsets 200, 100 and 0 are pushed, so TryPop
 * yields 0 first. An empty stack gives -1 and false.
 */
using System;
using System.Collections.Generic;

namespace Project_habSock3t.Components
{
    class SocketBufferStacker : Stack<int>
    {
        public byte[] Buffer { get; private set; }
        public int BufferLength
        {
            get { return this.Buffer.Length; }
        }
        public int Buffersize { get; private set; }

        public SocketBufferStacker(int Capacity, int Buffersize)
        {
            this.Buffer = new byte[Capacity * (Buffersize * 2)];
            for (int i = Capacity; i >= 0; i--)
                this.Push(i * Buffersize);
            this.Buffersize = Buffersize;
        }

        public bool TryPop(out int Offset)
        {
            if (this.Count > 0)
                Offset = this.Pop();
            else
                Offset = -1;
            return Offset != -1;
        }
    }
}
