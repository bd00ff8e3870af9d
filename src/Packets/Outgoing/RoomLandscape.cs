namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomLandscape : OutgoingPacket
    {
        public RoomLandscape(Room _Room)
        {
            this.AppendShort(285);
            this.Append("landscape");
            this.Append(_Room.Landscape);
        }
    }
}
