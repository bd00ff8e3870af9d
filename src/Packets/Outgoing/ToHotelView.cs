/*
 * A packet with only the ToHotelView header and no body.
 */
using Project_habSock3t.Components;

namespace Project_habSock3t.Packets.Outgoing
{
    class ToHotelView : OutgoingPacket
    {
        public ToHotelView()
            : base()
        {
            this.AppendShort(OutgoingPackets.ToHotelView);
        }
    }
}
