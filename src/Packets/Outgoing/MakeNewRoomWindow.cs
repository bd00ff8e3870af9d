/*
 * Builds the new-room window packet: the header, a zero, then a limit of 50, as its own comments
 * label them.
 */
using System.Linq;
using Project_habSock3t.Components;

namespace Project_habSock3t.Packets.Outgoing
{
    class MakeNewRoomWindow : OutgoingPacket
    {
        public MakeNewRoomWindow()
            : base()
        {
            this.AppendShort(OutgoingPackets.MakeNewRoomWindow);

            this.Append(0); // some length

            this.Append(50); // max users
        }
    }
}
