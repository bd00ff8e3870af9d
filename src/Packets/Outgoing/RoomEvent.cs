namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomEvent : OutgoingPacket
    {
        public RoomEvent(Room _Room)
        {
            this.AppendShort(2537);
            this.Append("-1");
        }
    }
}
