/*
 * Builds the room information packet from a Room plus its owner's username. Fields the Room does
 * not hold are filled with fixed integers, booleans and an empty string. Fields carry no names, so
 * their order alone defines the format.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;
    using static Project_habSock3t.System;

    class RoomInfo : OutgoingPacket
    {
        public RoomInfo(Room _Room)
        {
            //Start
            this.AppendShort(OutgoingPackets.RoomInfo);

            //Room Level Part 1
            this.Append(true);
            this.Append(_Room.ID);
            this.Append(false);

            //Room Data
            this.Append(_Room.Name);
            this.Append(_Room.Owner);
            // Username is read from whatever UsersManager.GetByID returns for the Owner ID.
            this.Append(UsersManager.GetByID(_Room.Owner).Username);
            this.Append(0);
            this.Append(_Room.Visitors);
            this.Append(_Room.MaxVisitors);
            this.Append(_Room.Description);
            this.Append(0);
            this.Append(2);
            this.Append(_Room.Score);
            this.Append(_Room.Category);
            this.Append("");

            //Room Level Part 2
            this.Append(0);
            this.Append(0);
            this.Append(0);
            this.Append(0);
            this.Append(0);
            this.Append(0);
            this.Append(true);
            this.Append(true);
            this.Append(false);
            this.Append(false);
            this.Append(false);
        }
    }
}
