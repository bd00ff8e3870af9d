/*
 * Tracks one client connection: its socket, its event args, the logged-in user, and the ping and
 * frame rate the client reports. Progress moves from OnStack (Activate, while pooled) to
 * Connecting (Update) to Authenticated (UpdateUser). Clear returns it to OnStack after logging out
 * an authenticated user. Send writes either a framed binary packet or a text message ending in
 * character code 1, and does nothing when no socket is attached.
 */
namespace Project_habSock3t.Network
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Users;
    using static Project_habSock3t.System;
    using global::System;
    using global::System.Net.Sockets;

    class Session
    {
        public int ID;
        public ProgressType Progress;
        public Socket Socket;
        public SocketAsyncEventArgs EventArgs;
        public User User;

        public int LatencyPing;
        public int FramesPerSecond;

        public void Activate()
        {
            this.Progress = ProgressType.OnStack;
        }

        public void Update(int _ID, Socket _Socket, SocketAsyncEventArgs _EventArgs)
        {
            this.ID = _ID;
            this.Socket = _Socket;
            this.EventArgs = _EventArgs;
            this.Progress = ProgressType.Connecting;
        }

        public void UpdateLatencyPing(int _LatencyPing)
        {
            this.LatencyPing = _LatencyPing;
        }

        public void UpdateFramesPerSecond(int _FramesPerSecond)
        {
            this.FramesPerSecond = _FramesPerSecond;
        }

        public void UpdateSessionProgress(ProgressType _Progress)
        {
            this.Progress = _Progress;
        }

        /// <summary>
        /// Progress is set to Authenticated before Login, so a later Clear will call Logout for
        /// this user.
        /// </summary>
        public void UpdateUser(User _User)
        {
            this.User = _User;
            this.UpdateSessionProgress(ProgressType.Authenticated);

            //Update
            this.User.Login(this.ID);
        }

        public void Clear()
        {
            this.ID = 0;
            this.Socket = null;

            // Checked before Progress is reset below; reversing the order would skip Logout and
            // leave the user marked online.
            if (this.Progress == ProgressType.Authenticated)
            {
                this.User.Logout();
            }

            this.Progress = ProgressType.OnStack;
            this.User = null;

            this.LatencyPing = 0;
            this.FramesPerSecond = 0;
        }

        public void Send(OutgoingPacket _Packet)
        {
            if (this.Socket == null)
            {
                return;
            }

            try
            {
                // The packet is logged as text first, then the framed bytes from ToDeltas are sent
                // synchronously; socket errors are logged, not rethrown.
                System.IOStreamer.AppendOutgoingPacketLog(_Packet.ToString(), this.ID);

                this.Socket.Send(_Packet.ToDeltas(), 0, _Packet.ToDeltas().Length, SocketFlags.None);
            }
            catch (Exception Exception)
            {
                System.IOStreamer.AppendError("[Send(string)] " + Exception.Message);
            }
        }

        public void Send(string _Data)
        {
            if (this.Socket == null)
            {
                return;
            }

            try
            {
                System.IOStreamer.AppendOutgoingPacketLog(_Data, this.ID);

                // A character with code 1 ends each text message, and the text is encoded with
                // Encoding.Default.
                byte[] Message = global::System.Text.Encoding.Default.GetBytes(_Data + Convert.ToChar(1));
                this.Socket.Send(Message);
            }
            catch (Exception Exception)
            {
                System.IOStreamer.AppendError("[Send(string)] " + Exception.Message);
            }
        }
    }
}
