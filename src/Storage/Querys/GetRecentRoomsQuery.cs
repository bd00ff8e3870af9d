/*
 * Lists up to 50 full room rows the user entered, newest first by the recent_rooms row id.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetRecentRoomsQuery : Query
    {
        public GetRecentRoomsQuery(int _UserID)
        {
            Listen("SELECT rooms.* FROM rooms JOIN recent_rooms ON recent_rooms.room_id = rooms.id WHERE recent_rooms.user_id = @user ORDER BY recent_rooms.id DESC LIMIT 50", QueryType.DataTable);
            Push("user", _UserID);
        }
    }
}
