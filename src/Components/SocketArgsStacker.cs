namespace Project_habSock3t.Components
{
    using Project_habSock3t.Network;
    using Project_habSock3t.System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Net.Sockets;

    class SocketArgsStacker : Stack<SocketAsyncEventArgs>
    {
        public SocketArgsStacker(int Capacity)
            : base(Capacity)
        {
            for(int i = Capacity; i >= 0; i--)
            {
                SocketAsyncEventArgs Args = new SocketAsyncEventArgs();
                Args.Completed += new EventHandler<SocketAsyncEventArgs>(GameSocket.IOCompleted);

                Session S = new Session();
                S.Activate();
                Args.UserToken = S;

                int Index;
                if (GameSocket.SocketBufferStacker.TryPop(out Index))
                {
                    Args.SetBuffer(GameSocket.SocketBufferStacker.Buffer, Index, GameSocket.SocketBufferStacker.Buffersize);
                }
                else
                {
                    IOStreamer.AppendError("Could not give SocketAsyncEventArgs " + i + " buffer.");
                    continue;
                }

                this.Push(Args);
            }
        }
    }
}
