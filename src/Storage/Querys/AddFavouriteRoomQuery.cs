/*
 * Adds a room to a user's favourites; INSERT IGNORE skips a row the table's keys reject instead of
 * raising an error.
 */
namespace Project_habSock3t.Storage.Querys
{
    class AddFavouriteRoomQuery : Query
    {
        public AddFavouriteRoomQuery(int _UserID, int _RoomID)
        {
            Listen("INSERT IGNORE INTO favourites (user_id, room_id) VALUES (@user, @room)", QueryType.Action);
            Push("user", _UserID);
            Push("room", _RoomID);
        }
    }
}
