/*
 * Reads an event category string and replies with the PrivateRooms list of kind events for that
 * category.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets.Outgoing;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqEvents : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
             string Category = _Packet.GetNextString();
             _Session.Send(new PrivateRooms("events", Category));
        }
    }
}
