/*
 * Sends the room's wallpaper value under the RoomLandscape header, tagged with the string
 * "wallpaper".
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomWallpaper : OutgoingPacket
    {
        public RoomWallpaper(Room _Room)
        {
            this.AppendShort(OutgoingPackets.RoomLandscape);
            this.Append("wallpaper");
            this.Append(_Room.Wallpaper);
        }
    }
}
