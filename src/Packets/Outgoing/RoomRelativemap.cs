/*
 * Sends the room model's relative map as one string after the RoomRelativemap header.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomRelativemap : OutgoingPacket
    {
        public RoomRelativemap(RoomModel _RoomModel)
        {
            this.AppendShort(OutgoingPackets.RoomRelativemap);
            this.Append(_RoomModel.Relativemap);
        }
    }
}
