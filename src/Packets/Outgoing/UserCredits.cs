namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;

    class UserCredits : OutgoingPacket
    {
        public UserCredits(int _Credits)
        {
            this.AppendShort(1923);
            this.Append(_Credits + ".0");
        }
    }
}
