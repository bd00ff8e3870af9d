/*
 * Sends a room's model name as a string, followed by its numeric ID as a four-byte integer.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomIDAndModel : OutgoingPacket
    {
        public RoomIDAndModel(Room _Room)
        {
            this.AppendShort(OutgoingPackets.RoomIDAndModel);

            //Cast
            this.Append(_Room.Model);

            //Room ID
            this.Append(_Room.ID);
        }
    }
}
