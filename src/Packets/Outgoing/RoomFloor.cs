/*
 * Sends the room's floor value under the RoomLandscape header, tagged with the string "floor" to
 * set it apart from wallpaper and landscape.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomFloor : OutgoingPacket
    {
        public RoomFloor(Room _Room)
        {
            this.AppendShort(OutgoingPackets.RoomLandscape);
            this.Append("floor");
            this.Append(_Room.Floor);
        }
    }
}
