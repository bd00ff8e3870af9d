/*
 * Tells a client that a user left the room, naming them by ConnID written as a string, so 12
 * becomes "12".
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Users;

    class RoomRemoveUser : OutgoingPacket
    {
        public RoomRemoveUser(User _User)
            : base()
        {
            this.AppendShort(OutgoingPackets.RemoveRoomUser);
            this.Append(_User.ConnID.ToString());
        }
    }
}
