/*
 * Holds an account loaded from a database row together with session-only state such as ConnID,
 * position and rotation. Login and Logout change the in-memory online flag and queue matching
 * updates through MySqlManager. Logout also takes the user out of their current room and sends a
 * removal notice to each occupant listed. UpdateRoomID records the current room and also adds a
 * recent-room entry.
 */
namespace Project_habSock3t.Habbo.Users
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Habbo.Rooms;
    using Project_habSock3t.Packets.Outgoing;
    using Project_habSock3t.Storage.Querys;
    using static Project_habSock3t.System;
    using global::System;
    using global::System.Data;

    class User
    {
        public int ID;
        public string Username;
        public string Motto;
        public string Avatar;
        public int Pixels;
        public int Credits;
        public string Sex;
        public int Points;
        public bool Online;
        public int RoomID;
        public int HomeRoom;
        /// <summary>
        /// Set by Login to the session ID; it is the index others use into GameSocket.Sessions when
        /// broadcasting to this user.
        /// </summary>
        public int ConnID;
        public DateTime Registration;
        public DateTime LastLogin;

        //Temporarily unknown
        public int SnowStorm_PlaysLeft = 99;

        //Last position
        public Vector3 Position;
        public int Rotation;

        /// <summary>
        /// The numeric and online columns are parsed strictly and throw on bad data, while the two
        /// timestamps below fall back instead.
        /// </summary>
        public User(DataRow _Row)
        {
            ID = int.Parse(_Row["id"].ToString());
            Username = _Row["username"].ToString();
            Motto = _Row["motto"].ToString();
            Avatar = _Row["avatar"].ToString();
            Sex = _Row["sex"].ToString();
            Credits = int.Parse(_Row["credits"].ToString());
            Pixels = int.Parse(_Row["pixels"].ToString());
            Points = int.Parse(_Row["points"].ToString());
            HomeRoom = int.Parse(_Row["homeroom"].ToString());
            RoomID = int.Parse(_Row["room"].ToString());
            Online = bool.Parse(_Row["online"].ToString());

            //Temporary
            this.Position = new Vector3(0, 0, 0);
            this.Rotation = 0;

            //Loading the timestamps
            try
            {
                // A missing or non-numeric timestamp falls back to DateTime(1, 1, 1) instead of
                // aborting construction.
                Registration = UnixTimestamp.ToDateTime(Convert.ToDouble(_Row["registerdate"].ToString()));
            }
            catch
            {
                Registration = new DateTime(1, 1, 1);
            }

            try
            {
                LastLogin = UnixTimestamp.ToDateTime(Convert.ToDouble(_Row["lastlogin"].ToString()));
            }
            catch
            {
                LastLogin = new DateTime(1, 1, 1);
            }
        }

        public void UpdateRoomID(int _ID)
        {
            // The field is set before the queries are built, so both of them use the new room ID.
            RoomID = _ID;

            //Store
            MySqlManager.InvokeQuery(new UpdateRoomIDQuery(RoomID, ID));
            MySqlManager.InvokeQuery(new AddRecentRoomQuery(ID, RoomID));
        }

        /// <summary>
        /// Called from Session.UpdateUser after the session is marked Authenticated; the session ID
        /// becomes ConnID.
        /// </summary>
        public void Login(int _ConnID)
        {
            ConnID = _ConnID;
            Online = true;

            //Timestamp
            double Timestamp = UnixTimestamp.FromDateTime(DateTime.Now);

            //Store
            MySqlManager.InvokeQuery(new UpdateLastLoginQuery(Timestamp, ID));
            MySqlManager.InvokeQuery(new UpdateOnlineStateQuery(true, ID));
            MySqlManager.InvokeQuery(new UpdateIPQuery("", ID));

            System.IOStreamer.AppendLog(Username + " login.");
        }

        public void Logout()
        {
            Online = false;

            //Store
            MySqlManager.InvokeQuery(new UpdateOnlineStateQuery(false, ID));

            //Remove user from room
            if (this.RoomID != 0)
            {
                // The room is looked up first, and its AllUsers list is read only after
                // ExitFromVirtualRoom has run.
                Room Room = System.RoomsManager.GetOrCreateVirtualRoom(RoomID);
                System.RoomsManager.ExitFromVirtualRoom(RoomID, this);

                if (Room != null)
                {
                    foreach (User User in Room.AllUsers)
                    {
                        // Each occupant's session is found by their ConnID and sent a
                        // RoomRemoveUser that carries this user's ConnID.
                        GameSocket.Sessions[User.ConnID].Send(new RoomRemoveUser(this));
                    }
                }
            }
            System.IOStreamer.AppendLog(Username + " logout.");
        }
    }
}
