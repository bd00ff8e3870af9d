/*
 * Sends the user's ID, name, avatar, sex and motto, followed by fixed padding values that the User
 * does not supply.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Users;

    class UserData : OutgoingPacket
    {
        public UserData(User _User)
        {
            this.AppendShort(OutgoingPackets.UserData);

            //User Data
            this.Append(_User.ID);
            this.Append(_User.Username);
            this.Append(_User.Avatar);
            // Sex is sent as stored, unlike the lower-cased copies in the room packets.
            this.Append(_User.Sex);
            this.Append(_User.Motto);
            this.Append("");
            this.Append(false);
            this.Append(0);
            this.Append(3);
            this.Append(3);
            this.Append(true);
        }
    }
}
