/*
 * Moves a session's user into a requested room and sends that room's loading data. The user first
 * leaves any current room, and that room's remaining users are told of the removal. Then the new
 * room ID is stored on the user, the user is placed at the model's door, and the room, decoration
 * and map packets follow. ReqEnterOnRoom adds the user to the room's user list.
 */
using Project_habSock3t.Network;
using Project_habSock3t.Components;
using Project_habSock3t.Packets;
using Project_habSock3t.Packets.Incoming;
using Project_habSock3t.Packets.Outgoing;
using Project_habSock3t.Storage.Querys;
using Project_habSock3t.Habbo.Rooms;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqCreateOrGetRoom : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            int RoomID = _Packet.GetNextInt();

            if (_Session.User.RoomID != 0)
            {
                // The Room is fetched before the exit because ExitFromVirtualRoom drops an emptied
                // room from the cache. Holding the reference still lets the loop reach whoever
                // remains.
                Room VirtualRoom = Core.RoomsManager.GetOrCreateVirtualRoom(_Session.User.RoomID);

                Core.RoomsManager.ExitFromVirtualRoom(_Session.User.RoomID, _Session.User);

                if (VirtualRoom != null)
                {
                    foreach (Habbo.Users.User u in VirtualRoom.AllUsers)
                    {
                        Core.GameSocket.Sessions[u.ConnID].Send(new RoomRemoveUser(_Session.User));
                    }
                }
            }

            // ReqEnterOnRoom reads this stored RoomID, so it must be set before the client asks to
            // enter.
            _Session.User.UpdateRoomID(RoomID);

            Room R = Core.RoomsManager.GetOrCreateVirtualRoom(RoomID);
            RoomModel Model = Core.RoomModels.GetByName(R.Model);

            _Session.User.Position.X = Model.DoorX;
            _Session.User.Position.Y = Model.DoorY;
            _Session.User.Position.Z = 0;
            _Session.User.Rotation = Model.DoorR;

            _Session.Send(new InitRoom(R));
            _Session.Send(new RoomIDAndModel(R));

            // Wallpaper and floor packets go out only for nonzero values; the landscape and both
            // maps always follow.
            if (R.Wallpaper != 0)
            {
                _Session.Send(new RoomWallpaper(R));
            }

            if (R.Floor != 0)
            {
                _Session.Send(new RoomFloor(R));
            }

            _Session.Send(new RoomLandscape(R));
            _Session.Send(new RoomHeightmap(Model));
            _Session.Send(new RoomRelativemap(Model));
        }
    }
}
