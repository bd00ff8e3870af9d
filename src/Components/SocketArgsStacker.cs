/*
 * Fills a stack with ready-to-use SocketAsyncEventArgs. Each one is wired to
 * GameSocket.IOCompleted, carries a freshly activated Session as its UserToken, and gets a slice
 * of the shared buffer handed out by SocketBufferStacker.
 */
namespace Project_habSock3t.Components
{
    using Project_habSock3t.Network;
    using static Project_habSock3t.System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Net.Sockets;

    class SocketArgsStacker : Stack<SocketAsyncEventArgs>
    {
        public SocketArgsStacker(int Capacity)
            : base(Capacity)
        {
            // Counts down from Capacity to 0 inclusive, so a Capacity of 3 makes four attempts.
            for(int i = Capacity; i >= 0; i--)
            {
                SocketAsyncEventArgs Args = new SocketAsyncEventArgs();
                Args.Completed += new EventHandler<SocketAsyncEventArgs>(System.GameSocket.IOCompleted);

                Session S = new Session();
                S.Activate();
                Args.UserToken = S;

                int Index;
                if (System.GameSocket.SocketBufferStacker.TryPop(out Index))
                {
                    Args.SetBuffer(System.GameSocket.SocketBufferStacker.Buffer, Index, System.GameSocket.SocketBufferStacker.Buffersize);
                }
                else
                {
                    System.IOStreamer.AppendError("Could not give SocketAsyncEventArgs " + i + " buffer.");
                    // An args object that gets no buffer slot is logged and not pushed, so the
                    // stack can hold fewer entries than attempts made.
                    continue;
                }

                this.Push(Args);
            }
        }
    }
}
