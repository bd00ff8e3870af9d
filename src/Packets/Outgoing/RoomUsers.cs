/*
 * Lists every user in the room under the RoomUsers header: the count first, then a fixed sequence
 * of fields for each user in list order.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomUsers : OutgoingPacket
    {
        public RoomUsers(Room _Room)
            : base()
        {
            this.AppendShort(OutgoingPackets.RoomUsers);
            // The count comes from AllUsers.Count, so an empty room sends 0 and no entries.
            this.Append(_Room.AllUsers.Count);

            foreach (var _User in _Room.AllUsers)
            {
                this.Append(_User.ID);
                this.Append(_User.Username);
                this.Append(_User.Motto);
                this.Append(_User.Avatar);

                this.Append(_User.ConnID);

                this.Append(_User.Position.X);
                this.Append(_User.Position.Y);
                // Z is sent as text with ".0" appended, as in RoomUser.
                this.Append(_User.Position.Z + ".0");

                this.Append(_User.Rotation);
                this.Append(1);

                this.Append(_User.Sex.ToLower());
                this.Append(-1);
                this.Append(-1);
                this.Append(0);
                this.Append(_User.Points);
            }
        }
    }
}
