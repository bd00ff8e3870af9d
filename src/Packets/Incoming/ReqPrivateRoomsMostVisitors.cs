/*
 * Reads a category string and replies with a PrivateRooms list: of kind visit when the category is
 * -1, and otherwise of kind cat for that category.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets.Outgoing;


namespace Project_habSock3t.Packets.Incoming
{
    class ReqPrivateRoomsMostVisitors : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            string Category = _Packet.GetNextString();

            if (Category == "-1")
            {
                _Session.Send(new PrivateRooms("visit"));
                return;
            }

            _Session.Send(new PrivateRooms("cat", Category));     
        }
    }
}
