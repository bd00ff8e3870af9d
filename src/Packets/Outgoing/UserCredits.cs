/*
 * Sends the credit balance as text with ".0" appended, so 150 becomes "150.0".
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;

    class UserCredits : OutgoingPacket
    {
        public UserCredits(int _Credits)
        {
            this.AppendShort(OutgoingPackets.UserCredits);
            this.Append(_Credits + ".0");
        }
    }
}
