/*
 * Builds a profile packet with identity fields, the registration date formatted dd-MM-yyyy, points
 * and the online flag, then the whole seconds elapsed since the last login.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using global::System;
    using Project_habSock3t.Habbo.Users;
    using Project_habSock3t.Components;

    class UserProfile : OutgoingPacket
    {
        public UserProfile(User _User)
        {
            this.AppendShort(OutgoingPackets.UserProfile);

            //1st part - Definitely user data
            this.Append(_User.ID);
            this.Append(_User.Username);
            this.Append(_User.Avatar);
            this.Append(_User.Motto);
            this.Append(_User.Registration.ToString("dd-MM-yyyy"));
            this.Append(_User.Points);
            this.Append(0);
            this.Append("");
            this.Append(_User.Online);
            this.Append(0);

            //2nd part - Seconds since last login
            TimeSpan LastLogin = DateTime.Now.ToLocalTime() - _User.LastLogin.ToLocalTime();
            string Timespan = LastLogin.TotalSeconds.ToString();
            // The seconds string is cut at the first comma or dot, so 93.7 seconds becomes 93
            // whatever the culture's decimal separator.
            this.Append(int.Parse(Timespan.Split(',', '.')[0]));
        }
    }
}
