/*
 * Accepts TCP connections and cuts each one's incoming bytes into whole messages for
 * Core.PacketsManager.ProcessBytes. Each accepted socket takes a pooled SocketAsyncEventArgs whose
 * UserToken is a Session. When the pool is empty, the connection is closed at once. Reads land in
 * the session's part of a shared buffer, and bytes of an unfinished message are moved to the front
 * of that part to wait for more. CloseSession gives the args back to the pool. Load must run after
 * construction to create that pool and start listening.
 */
namespace Project_habSock3t.Network
{
    using Project_habSock3t.Components;
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Net;
    using global::System.Net.Sockets;
    using global::System.Text;

    class GameSocket
    {
        /// <summary>
        /// Live sessions by ID; whichever caller removes an entry in CloseSession is the one that
        /// closes it.
        /// </summary>
        public ConcurrentDictionary<int, Session> Sessions = new ConcurrentDictionary<int, Session>();
        /// <summary>
        /// Passed as the size of both pools and as the listen backlog.
        /// </summary>
        public int SessionsPoolingAmount = 100;
        public SocketBufferStacker SocketBufferStacker;

        private SocketArgsStacker SocketArgsStacker;
        private SafeInteger SessionIDs = new SafeInteger(1, true);
        private IPEndPoint EndPoint;
        private Socket Listener;

        public GameSocket(IPEndPoint _EndPoint)
        {
            this.EndPoint = _EndPoint;
            // IOCompleted and CloseSession treat the shared buffer as slices of Buffersize bytes,
            // one per session, and find a slice start by rounding an offset down.
            this.SocketBufferStacker = new SocketBufferStacker(SessionsPoolingAmount, 4096);
        }

        public void Load()
        {
            this.SocketArgsStacker = new SocketArgsStacker(SessionsPoolingAmount);

            this.Listener = new Socket(this.EndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            this.Listener.Bind(this.EndPoint);
            this.Listener.Listen(SessionsPoolingAmount);
            this.Listener.BeginAccept(new AsyncCallback(Accepted), null);
        }

        private void Accepted(IAsyncResult _Result)
        {
            Socket Socket = this.Listener.EndAccept(_Result);
            // Accepting again before this socket is set up keeps the listener taking new
            // connections meanwhile.
            this.Listener.BeginAccept(new AsyncCallback(Accepted), null);

            SocketAsyncEventArgs Args = null;
            // Locked because CloseSession pushes args back from other threads.
            lock (this.SocketArgsStacker)
            {
                if (this.SocketArgsStacker.Count > 0)
                {
                    Args = this.SocketArgsStacker.Pop();
                }
            }

            // An empty pool refuses the connection rather than waiting.
            if (Args == null)
            {
                Socket.Close();
                return;
            }

            Session Session = (Session)Args.UserToken;
            Session.Update(SessionIDs.Push(), Socket, Args);
            this.Sessions[Session.ID] = Session;

            // ReceiveAsync returns false when it finished synchronously; then no Completed event
            // is raised, so the result is handled here.
            if (!Socket.ReceiveAsync(Args))
            {
                IOCompleted(this, Args);
            }
        }

        public void IOCompleted(object _Sender, SocketAsyncEventArgs _Args)
        {
            Session Session = (Session)_Args.UserToken;
            Socket Socket = Session.Socket;

            // Zero bytes transferred means the peer closed its side.
            if (Socket == null || _Args.SocketError != SocketError.Success || _Args.BytesTransferred == 0)
            {
                CloseSession(Session);
                return;
            }

            // One message at a time: 4-byte big-endian length, then that many bytes; the policy request is not framed
            byte[] Buffer = _Args.Buffer;
            // Start of this session's slice: with Buffersize 4096 and 10 bytes kept from before,
            // the read came in at offset 8202, giving 8192.
            int Base = _Args.Offset - _Args.Offset % this.SocketBufferStacker.Buffersize;
            int Start = Base;
            int End = _Args.Offset + _Args.BytesTransferred;

            while (End - Start >= 4)
            {
                // A first byte of '<' marks the unframed policy request, so all bytes after the
                // first four count as its length and the whole rest of the read goes on as one
                // message.
                int Length = (Buffer[Start] == '<') ? End - Start - 4 : Decoders.Bit24(Encoding.Latin1.GetString(Buffer, Start, 4));
                // A negative length, or a body not yet fully received, stops the loop; those bytes
                // wait for the next read.
                if (Length < 0 || End - Start - 4 < Length)
                {
                    break;
                }

                // The message handed on keeps its 4 length bytes.
                byte[] Message = new byte[Length + 4];
                Array.Copy(Buffer, Start, Message, 0, Message.Length);
                Start += Message.Length;

                Core.PacketsManager.ProcessBytes(Session, ref Message);

                if (Session.Socket != Socket)
                {
                    return; // Closed while handled
                }
            }

            // Keep an incomplete message at the start of the buffer
            Array.Copy(Buffer, Start, Buffer, Base, End - Start);
            // The next read goes after the kept bytes and stops at the slice end: 10 kept bytes
            // give offset Base + 10 and count 4086.
            _Args.SetBuffer(Base + End - Start, this.SocketBufferStacker.Buffersize - (End - Start));

            // ObjectDisposedException means the socket was closed meanwhile on another thread, and
            // the receive is simply not renewed.
            try
            {
                if (!Socket.ReceiveAsync(_Args))
                {
                    IOCompleted(this, _Args);
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void CloseSession(Session _Session)
        {
            Session Removed;
            // Only the caller that removes the entry goes on, so a session closed twice returns
            // its args to the pool once.
            if (!this.Sessions.TryRemove(_Session.ID, out Removed))
            {
                return;
            }

            SocketAsyncEventArgs Args = _Session.EventArgs;

            try
            {
                // Shutdown can throw on a socket already disconnected; that is ignored so Close
                // still runs.
                _Session.Socket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }

            _Session.Socket.Close();
            _Session.Clear();

            // Resets the args to the whole slice, undoing a shifted offset: Base + 10 with count
            // 4086 becomes Base with the full Buffersize.
            Args.SetBuffer(Args.Offset - Args.Offset % this.SocketBufferStacker.Buffersize, this.SocketBufferStacker.Buffersize);
            // Same lock as the pop in Accepted.
            lock (this.SocketArgsStacker)
            {
                this.SocketArgsStacker.Push(Args);
            }
        }
    }
}
