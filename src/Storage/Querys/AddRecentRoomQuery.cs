namespace Project_habSock3t.Storage.Querys
{
    class AddRecentRoomQuery : Query
    {
        public AddRecentRoomQuery(int _UserID, int _RoomID)
        {
            // A room entered again moves to the newest place
            Listen("REPLACE INTO recent_rooms (user_id, room_id) VALUES (@user, @room)", QueryType.Action);
            Push("user", _UserID);
            Push("room", _RoomID);
        }
    }
}
