/*
 * A handler that acts on one decoded packet for a session.
 */
using Project_habSock3t.Network;

namespace Project_habSock3t.Components
{
    interface IIncomingPacketEvent
    {
        void Invoke(Session _Session, IncomingPacket _Packet);
    }
}
