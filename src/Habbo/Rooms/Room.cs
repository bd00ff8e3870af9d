/*
 * Holds one room's settings loaded from a database row, plus the list of users currently inside
 * it, which packet builders and broadcasts read.
 */
namespace Project_habSock3t.Habbo.Rooms
{
    using Project_habSock3t.Habbo.Users;
    using global::System.Collections.Generic;
    using global::System.Data;

    class Room
    {
        public int ID;
        public string Name;
        public int Owner;
        public string Model;
        public string Description;
        public string Type;
        public int Category;
        public int Visitors;
        public int MaxVisitors;
        public int State;
        public bool Trading;
        public int Score;
        public int Event_Category;
        public string Landscape;
        public int Wallpaper;
        public int Floor;
        /// <summary>
        /// Starts empty; Logout and the look and motto edit handlers iterate it and reach each
        /// occupant's session by ConnID.
        /// </summary>
        public List<User> AllUsers = new List<User>();

        /// <summary>
        /// Each numeric column goes through ToString and int.Parse, so a null or non-numeric value
        /// throws FormatException and no Room is built.
        /// </summary>
        public Room(DataRow _Row)
        {
            ID                       = int.Parse(_Row["id"].ToString());
            Owner                    = int.Parse(_Row["owner"].ToString());
            Category                 = int.Parse(_Row["category"].ToString());
            Name                     = _Row["name"].ToString();
            Description              = _Row["description"].ToString();
            Type                     = _Row["type"].ToString();
            Model                    = _Row["model"].ToString();
            Visitors                 = int.Parse(_Row["visitors"].ToString());
            MaxVisitors              = int.Parse(_Row["visitors_max"].ToString());
            State                    = int.Parse(_Row["state"].ToString());
            Score                    = int.Parse(_Row["score"].ToString());
            // Trading is not read from the row and always starts false.
            this.Trading             = false;
            this.Event_Category      = int.Parse(_Row["event_category"].ToString());
            this.Landscape           = _Row["landscape"].ToString();
            this.Wallpaper           = int.Parse(_Row["wall"].ToString());
            this.Floor               = int.Parse(_Row["floor"].ToString());
        }
    }
}
