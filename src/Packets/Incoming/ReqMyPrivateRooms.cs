/*
 * Replies with the PrivateRooms list of kind me, keyed by the session's own user ID.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets.Outgoing;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqMyPrivateRooms : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            _Session.Send(new PrivateRooms("me", _Session.User.ID));
        }
    }
}
