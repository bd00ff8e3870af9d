/*
 * Lists up to 50 full room rows the user marked as favourite; the query sets no ORDER BY.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetFavouriteRoomsQuery : Query
    {
        public GetFavouriteRoomsQuery(int _UserID)
        {
            Listen("SELECT rooms.* FROM rooms JOIN favourites ON favourites.room_id = rooms.id WHERE favourites.user_id = @user LIMIT 50", QueryType.DataTable);
            Push("user", _UserID);
        }
    }
}
