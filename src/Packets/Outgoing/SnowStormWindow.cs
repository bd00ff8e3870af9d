/*
 * Builds the SnowStorm window packet: the header, the fixed ints 0, 0 and 8, then the caller's
 * plays-left number.
 */
using System.Linq;
using Project_habSock3t.Components;

namespace Project_habSock3t.Packets.Outgoing
{
    class SnowStormWindow : OutgoingPacket
    {
        public SnowStormWindow(int _PlaysLeft)
            : base()
        {
            this.AppendShort(OutgoingPackets.SnowStormWindow);
            this.Append(0);
            this.Append(0);
            this.Append(8);
            this.Append(_PlaysLeft);
        }
    }
}
