/*
 * Handles the client handshake. The sent version must equal System.ClientVersion, and then the
 * user is found by connection IP and sent user data, the hotel load and room categories. A
 * mismatch or an unknown user closes the session.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets.Outgoing;

namespace Project_habSock3t.Packets.Incoming
{
    class InitHotel : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            var Version = _Packet.GetNextString();

            if (Version == System.ClientVersion)
            {
                // Update session progress
                _Session.UpdateSessionProgress(ProgressType.PolicyRequest);

                // Temp
                var IP = _Session.Socket.RemoteEndPoint.ToString().Split(':')[0];
                var User = System.UsersManager.Authenticate(IP);

                if (User != null)
                {
                    // Must come before the sends, since UserData reads _Session.User.
                    _Session.UpdateUser(User);

                    _Session.Send(new UserData(_Session.User));
                    _Session.Send(new LoadHotel());
                    _Session.Send(new PrivateRoomsCategories());
                }
                else
                    System.GameSocket.CloseSession(_Session);
            }
            else
                System.GameSocket.CloseSession(_Session);
        }
    }
}
