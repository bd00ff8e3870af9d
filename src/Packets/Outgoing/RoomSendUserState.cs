/*
 * Sends one user's state: a count of 1, then ConnID, position and rotation, then a fixed status
 * string.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Users;


    class RoomSendUserState : OutgoingPacket
    {
        public RoomSendUserState(User _User)
            : base()
        {
            this.AppendShort(OutgoingPackets.RoomSendUserState);

            //Users online
            this.Append(1);

            this.Append(_User.ConnID);

            this.Append(_User.Position.X);
            this.Append(_User.Position.Y);
            // Z is sent as text with ".0" appended, so 0 becomes "0.0".
            this.Append(_User.Position.Z + ".0");

            this.Append(_User.Rotation);
            // Rotation is written a second time here.
            this.Append(_User.Rotation);

            this.Append("/flatctrl 4//");
        }
    }
}
