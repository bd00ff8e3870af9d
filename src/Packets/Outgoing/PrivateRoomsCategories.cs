/*
 * Sends a fixed category list: a count of 3, then for ids 0, 1 and 2 a name and true. Adding a
 * category needs the count raised to match.
 */
using System.Linq;
using Project_habSock3t.Components;

namespace Project_habSock3t.Packets.Outgoing
{
    class PrivateRoomsCategories : OutgoingPacket
    {
        public PrivateRoomsCategories()
            : base()
        {
            this.AppendShort(OutgoingPackets.PrivateRoomsCategories);

            this.Append(3); // length

            this.Append(0);
            this.Append("No category");
            this.Append(true);

            this.Append(1);
            this.Append("Groups");
            this.Append(true);

            this.Append(2);
            this.Append("Friends");
            this.Append(true);
        }
    }
}
