/*
 * Carries a user's avatar, lower-cased sex and motto. The copy for the user themself starts with
 * -1; copies for other clients start with the user's ConnID.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Users;

    class UpdateUserData : OutgoingPacket
    {
        public UpdateUserData(User _User, bool _Local)
            : base()
        {
            this.AppendShort(OutgoingPackets.UpdateUserData);

            if (_Local)
            {
                this.AppendBreak();
            }
            else
            {
                this.Append(_User.ConnID);
            }

            this.Append(_User.Avatar);
            this.Append(_User.Sex.ToLower());
            this.Append(_User.Motto);
            this.Append(0);
        }
    }
}
