/*
 * Moves the user from their room back to the hotel view and tells each remaining occupant to
 * remove them. A RoomID of 0 means no room, and nothing happens.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets.Outgoing;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqGoToHotelView : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            if (_Session.User.RoomID != 0)
            {
                 // Fetched before the exit so the room's remaining users can still be notified.
                 var OldRoom = System.RoomsManager.GetOrCreateVirtualRoom(_Session.User.RoomID);

                 System.RoomsManager.ExitFromVirtualRoom(_Session.User.RoomID, _Session.User);
                 foreach (var User in OldRoom.AllUsers)
                    System.GameSocket.Sessions[User.ConnID].Send(new RoomRemoveUser(_Session.User));

                _Session.Send(new ToHotelView());             
            }
        }
    }
}
