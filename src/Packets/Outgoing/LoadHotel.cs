/*
 * Builds a packet holding only the LoadHotel header, with no body fields.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;

    class LoadHotel : OutgoingPacket
    {
        public LoadHotel()
        {
            this.AppendShort(OutgoingPackets.LoadHotel);
        }
    }
}
