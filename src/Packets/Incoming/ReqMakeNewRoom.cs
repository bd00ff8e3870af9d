/*
 * Creates a private room owned by the session's user from a name and a model read from the packet,
 * in that order; no reply is sent here.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets.Outgoing;
using Project_habSock3t.Habbo.Rooms;
using Project_habSock3t.Storage.Querys;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqMakeNewRoom : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
             string RoomName = _Packet.GetNextString();
             string RoomModel = _Packet.GetNextString();

             System.MySqlManager.InvokeQuery(new MakeNewRoomQuery(RoomName, RoomModel, _Session.User.ID));
        }
    }
}
