/*
 * Builds a single-row query for the room with the given ID, of any type.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetRoomByIDQuery : Query
    {
        public GetRoomByIDQuery(int _ID)
        {
            Listen("SELECT * FROM rooms WHERE id = @id LIMIT 1", QueryType.DataRow);
            Push("id", _ID);
        }
    }
}
