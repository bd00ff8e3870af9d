/*
 * Builds a floor-furniture packet with one fixed entry made of literal values, followed by a break
 * and then a trailing boolean and integer.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;

    class RoomFloorFurni : OutgoingPacket
    {
        public RoomFloorFurni(Room _Room)
        {
            //Packet part 1
            this.AppendShort(OutgoingPackets.RoomFloorFurni);

            //Count
            this.Append(1);

            //Floor Furnis
            this.Append(3923);
            this.Append(5);
            this.Append(10);
            this.Append(0);
            this.Append("0.0");
            this.Append(0);
            this.Append(0);
            this.Append("");

            // Writes -1 after the entry list, separating it from the second part.
            this.AppendBreak();

            //Packet part 2
            this.Append(true);
            this.Append(1);
        }
    }
}
