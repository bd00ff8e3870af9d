/*
 * Reads the search text and replies with the PrivateRooms list of kind search for that text,
 * passed on unchanged.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets.Outgoing;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqSearchRooms : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            string Text = _Packet.GetNextString();

            _Session.Send(new PrivateRooms("search", Text));
        }
    }
}
