/*
 * Keeps an in-memory list of rooms that hold users and runs the database lookups that build Room
 * lists. GetOrCreateVirtualRoom returns the cached Room with an ID, or loads it through GetByID
 * and caches it. EnterOnVirtualRoom and ExitFromVirtualRoom add or remove a user on that Room and
 * write the new user count back through UpdateVisitorsQuery. The exit also drops the Room from the
 * cache once it is empty. Each list method runs one query and builds one Room per returned row.
 */
using System.Collections.Generic;
using System.Linq;
using Project_habSock3t.Habbo.Rooms;
using Project_habSock3t.Storage.Querys;
using System.Data;

namespace Project_habSock3t.Habbo.Rooms
{
    class RoomsManager
    {
        /// <summary>
        /// Rooms are found here by scanning Room.ID. A room loaded by a bare GetOrCreateVirtualRoom
        /// call stays cached until an exit leaves it empty.
        /// </summary>
        public List<Room> AllRooms = new List<Room>();

        public void ExitFromVirtualRoom(int _RoomID, Users.User _User)
        {
            Room VirtualRoom = GetOrCreateVirtualRoom(_RoomID);

            // A room ID the database does not know returns null, and the exit then does nothing,
            // not even the visitor update.
            if (VirtualRoom == null)
            {
                return;
            }

            VirtualRoom.AllUsers.Remove(_User);
            // The stored visitor count is overwritten with the in-memory count after removal:
            // three users before one leaves writes 2.
            Core.MySqlManager.InvokeQuery(new UpdateVisitorsQuery(VirtualRoom.AllUsers.Count, _RoomID));

            Core.IOStreamer.AppendLog("User " + _User.Username + " exit from room " + _RoomID + ".");

            // Dropping the empty Room means the next GetOrCreateVirtualRoom reloads it from the
            // database.
            if (VirtualRoom.AllUsers.Count == 0)
            {
                AllRooms.Remove(VirtualRoom);

                Core.IOStreamer.AppendLog("Virtual room removed for room " + _RoomID + ".");
            }
        }

        public void EnterOnVirtualRoom(int _RoomID, Users.User _User)
        {
            // Unlike the exit, this uses the result without a null check, so the room ID must
            // exist in the database.
            Room VirtualRoom = GetOrCreateVirtualRoom(_RoomID);

            VirtualRoom.AllUsers.Add(_User);
            Core.MySqlManager.InvokeQuery(new UpdateVisitorsQuery(VirtualRoom.AllUsers.Count, _RoomID));

            Core.IOStreamer.AppendLog("User " + _User.Username + " enter on room " + _RoomID + ".");
        }

        /// <summary>
        /// Scans AllRooms linearly before touching the database, so repeated calls for one ID
        /// return the same cached Room while it stays listed.
        /// </summary>
        public Room GetOrCreateVirtualRoom(int _RoomID)
        {
            foreach (Room VirtualRoom in AllRooms)
            {
                if (VirtualRoom.ID == _RoomID)
                {
                    return VirtualRoom;
                }
            }
            
            Room NewRoom = GetByID(_RoomID);

            if (NewRoom == null)
            {
                return null;
            }

            AllRooms.Add(NewRoom);
            
            Core.IOStreamer.AppendLog("New virtual room created for room " + _RoomID + ".");

            return NewRoom;
        }


        public Room GetByID(int _ID)
        {
            // GetObject's Output is cast to DataRow, and a null row gives null for no such room.
            DataRow Row = (DataRow)Core.MySqlManager.GetObject(new GetRoomByIDQuery(_ID)).Output;

            if (Row != null)
            {
                return new Room(Row);
            }
            else
            {
                return null;
            }
        }
        public List<Room> GetRoomsByOwner(string _Username)
        {
            try
            {
                // Any exception from the username lookup or from the owner query is swallowed and
                // yields an empty list.
                int ID = Core.UsersManager.GetByUsername(_Username).ID;

                return GetRoomsByOwner(ID);
            }
            catch
            {
                return new List<Room>();
            }
        }

        public List<Room> GetRoomsByCategory(int _Category)
        {
            List<Room> NewList = new List<Room>();

            // Each list method has this shape: a null table leaves the list empty rather than
            // failing.
            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new GetRoomsByCategoryQuery(_Category)).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }

        public List<Room> GetRoomsByOwner(int _ID)
        {
            List<Room> NewList = new List<Room>();

            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new GetRoomsByOwnerIDQuery(_ID)).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }

        public List<Room> GetEvents(int _CatID)
        {
            List<Room> NewList = new List<Room>();

            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new GetEventsQuery(_CatID)).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }

        public List<Room> GetRoomsByScore()
        {
            List<Room> NewList = new List<Room>();

            // The order of the list comes from the query, because the loop keeps row order.
            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new GetRoomsByScoreQuery()).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }

        public List<Room> GetRoomsByVisitors()
        {
            List<Room> NewList = new List<Room>();

            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new GetRoomsByVisitorsQuery()).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }

        public List<Room> SearchRooms(string _Text)
        {
            List<Room> NewList = new List<Room>();

            // _Text reaches SearchRoomsQuery unchanged; PrivateRooms sends "owner:" searches to
            // GetRoomsByOwner instead.
            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new SearchRoomsQuery(_Text)).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }

        public List<Room> GetFavouriteRooms(int _UserID)
        {
            List<Room> NewList = new List<Room>();

            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new GetFavouriteRoomsQuery(_UserID)).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }

        public List<Room> GetRecentRooms(int _UserID)
        {
            List<Room> NewList = new List<Room>();

            DataTable Table = (DataTable)Core.MySqlManager.GetObject(new GetRecentRoomsQuery(_UserID)).Output;
            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    NewList.Add(new Room(Row));
                }
            }

            return NewList;
        }
    }
}
