/*
 * Sends the room model's heightmap as one length-prefixed ASCII string after the RoomHeightmap
 * header.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomHeightmap : OutgoingPacket
    {
        public RoomHeightmap(RoomModel _RoomModel)
        {
            this.AppendShort(OutgoingPackets.RoomHeightmap);
            this.Append(_RoomModel.Heightmap);
        }
    }
}
