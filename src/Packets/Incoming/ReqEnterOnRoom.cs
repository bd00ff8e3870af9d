/*
 * Completes entry into the room ID stored on the user. Occupants are sent the newcomer before the
 * user is added, so the first loop skips the newcomer. After adding, the newcomer gets the full
 * user list and every occupant's state, its own included, then the event and info packets.
 */
using Project_habSock3t.Packets.Outgoing;
using Project_habSock3t.Components;
using Project_habSock3t.Packets;
using Project_habSock3t.Habbo.Rooms;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqEnterOnRoom : IIncomingPacketEvent
    {
        public void Invoke(Project_habSock3t.Network.Session _Session, IncomingPacket _Packet)
        {
            int RoomID = _Session.User.RoomID;
            Room VirtualRoom = Core.RoomsManager.GetOrCreateVirtualRoom(RoomID);

            foreach (Habbo.Users.User u in VirtualRoom.AllUsers)
            { 
                Core.GameSocket.Sessions[u.ConnID].Send(new RoomUser(_Session.User));
                Core.GameSocket.Sessions[u.ConnID].Send(new RoomSendUserState(_Session.User));
            }

            Core.RoomsManager.EnterOnVirtualRoom(RoomID, _Session.User);

            _Session.Send(new RoomUsers(VirtualRoom));

            foreach (Habbo.Users.User u in VirtualRoom.AllUsers)
            {
                _Session.Send(new RoomSendUserState(u));
            }

            _Session.Send(new RoomEvent(VirtualRoom));
            _Session.Send(new RoomInfo(VirtualRoom));
        }
    }
}
