/*
 * Sends the room's landscape string under the RoomLandscape header, tagged with the string
 * "landscape".
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomLandscape : OutgoingPacket
    {
        public RoomLandscape(Room _Room)
        {
            this.AppendShort(OutgoingPackets.RoomLandscape);
            this.Append("landscape");
            this.Append(_Room.Landscape);
        }
    }
}
