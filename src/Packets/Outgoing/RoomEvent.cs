/*
 * Builds a RoomEvent packet whose only field is the string "-1", written as text rather than as an
 * integer.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomEvent : OutgoingPacket
    {
        public RoomEvent(Room _Room)
        {
            this.AppendShort(OutgoingPackets.RoomEvent);
            this.Append("-1");
        }
    }
}
