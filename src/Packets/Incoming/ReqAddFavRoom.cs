/*
 * Reads a room ID from the packet and stores it as a favourite of the session's user through
 * AddFavouriteRoomQuery; nothing is sent back.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Storage.Querys;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqAddFavRoom : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
             int RoomID = _Packet.GetNextInt();
             System.MySqlManager.InvokeQuery(new AddFavouriteRoomQuery(_Session.User.ID, RoomID));
        }
    }
}
