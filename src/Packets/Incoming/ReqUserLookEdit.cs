/*
 * Applies a look change from the client. It reads sex and then avatar, updates the in-memory user,
 * queues a database update, confirms to the sender, and pushes the new look to everyone in the
 * sender's room.
 */
namespace Project_habSock3t.Packets.Incoming
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Users;
    using Project_habSock3t.Network;
    using Project_habSock3t.Packets.Outgoing;
    using Project_habSock3t.Storage.Querys;
    using static Project_habSock3t.System;

    class ReqUserLookEdit : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            string Sex = _Packet.GetNextString();
            string Avatar = _Packet.GetNextString();

            //Update
            _Session.User.Sex = Sex;
            _Session.User.Avatar = Avatar;

            //Store
            MySqlManager.InvokeQuery(new UpdateUserDataQuery(_Session.User));

            //Send
            _Session.Send(new UpdateUserData(_Session.User, true));

            //Room broadcast
            int RoomID = _Session.User.RoomID;
            // A RoomID of 0 means the user is in no room, so nothing is broadcast.
            if (RoomID != 0)
            {
                Habbo.Rooms.Room Room = RoomsManager.GetOrCreateVirtualRoom(RoomID);
                foreach (User User in Room.AllUsers)
                {
                    // The copies sent to others carry the sender's ConnID instead of -1.
                    System.GameSocket.Sessions[User.ConnID].Send(new UpdateUserData(_Session.User, false));
                }
            }
        }
    }
}
