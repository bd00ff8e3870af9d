/*
 * Builds one room-list packet: it picks the source list by _Type, then writes the same field
 * sequence for each room. _Data is an int user ID for "me", "favs" and "recent", and a string for
 * "search", "cat" and "events"; "score" and "visit" ignore it. An unknown _Type leaves the list
 * empty, so only a count of 0 and the closing false are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Project_habSock3t.Components;
using Project_habSock3t.Habbo.Rooms;

namespace Project_habSock3t.Packets.Outgoing
{
    class PrivateRooms : OutgoingPacket
    {
        public PrivateRooms(string _Type, object _Data = null)
            : base()
        {
            this.AppendShort(OutgoingPackets.PrivateRooms);
            this.Append(5);
            this.Append("");

            List<Room> Rooms = new List<Room>();

            switch (_Type)
            {
                case "me":
                    Rooms = Core.RoomsManager.GetRoomsByOwner((int)_Data); // ID
                    break;

                case "score":
                    Rooms = Core.RoomsManager.GetRoomsByScore();
                    break;

                case "visit":
                    Rooms = Core.RoomsManager.GetRoomsByVisitors();
                    break;

                case "search":
                    try
                    {
                        // Text starting with "owner:" searches by owner name, so "owner:demo"
                        // calls GetRoomsByOwner("demo"). Text under six characters, such as
                        // "pool", makes Substring throw, and the catch runs the plain search.
                        if (((string)_Data).Substring(0, 6) == "owner:")
                        {
                            Rooms = Core.RoomsManager.GetRoomsByOwner(((string)_Data).Substring(6));
                        }
                        else
                        {
                            Rooms = Core.RoomsManager.SearchRooms((string)_Data);
                        }
                    }
                    catch
                    {
                        Rooms = Core.RoomsManager.SearchRooms((string)_Data);
                    }
                    break;

                case "cat":
                    // int.Parse throws on non-numeric text, and nothing here catches it.
                    Rooms = Core.RoomsManager.GetRoomsByCategory(int.Parse((string)_Data));
                    break;

                case "events":
                    Rooms = Core.RoomsManager.GetEvents(int.Parse((string)_Data));
                    break;

                case "favs":
                    Rooms = Core.RoomsManager.GetFavouriteRooms((int)_Data); // ID
                    break;

                case "recent":
                    Rooms = Core.RoomsManager.GetRecentRooms((int)_Data); // ID
                    break;
            }

            // This count must equal the number of entries the loop writes.
            this.Append(Rooms.Count);

            foreach (Room Room in Rooms)
            {
                this.Append(Room.ID);

                // The flag is true only for an "events" list and a room with a nonzero
                // Event_Category. The same test below swaps the room category for the event
                // category.
                if ((Room.Event_Category != 0) && (_Type == "events"))
                {
                    this.Append(true);
                }
                else
                {
                    this.Append(false);
                }

                this.Append(Room.Name);
                this.Append(Room.Owner);
                // The owner's username is looked up from the owner ID once for each listed room.
                this.Append(Core.UsersManager.GetByID(Room.Owner).Username);
                this.Append(Room.State);
                this.Append(Room.Visitors);
                this.Append(Room.MaxVisitors);
                this.Append(Room.Description);
                this.Append(0);

                if (Room.Trading == true)
                {
                    this.Append(2);
                }
                else 
                {
                    this.Append(0);
                }
                
                this.Append(Room.Score);

                if ((Room.Event_Category != 0) && (_Type == "events"))
                {
                    this.Append(Room.Event_Category);
                }
                else
                {
                    this.Append(Room.Category);
                }

                this.Append(0);//tags length

                this.Append(0);
                this.Append(0);
                this.Append(0);
                this.Append(0);
                this.Append(0);

                this.Append("");//thumbnail

                this.Append(true);
                this.Append(true);
            }

            this.Append(false);
        }
    }
}
