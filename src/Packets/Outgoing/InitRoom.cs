/*
 * Builds a packet made of the InitRoom header alone; no room fields are written.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class InitRoom : OutgoingPacket
    {
        public InitRoom(Room _Room)
        {
            this.AppendShort(OutgoingPackets.InitRoom);
        }
    }
}
