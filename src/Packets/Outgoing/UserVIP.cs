/*
 * Sends a subscription status packet with a fixed name string and fixed integer and boolean
 * values; no field of the User is read.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Users;

    class UserVIP : OutgoingPacket
    {
        public UserVIP(User _User)
        {
            this.AppendShort(OutgoingPackets.UserVIP);

            this.Append("club_habbo");
            this.Append(2);
            this.Append(0);
            this.Append(0);
            this.Append(1);
            this.Append(false);
            this.Append(true);
            this.Append(0);
            this.Append(0);
            this.Append(0);
        }
    }
}
