/*
 * Builds a query for up to 50 private rooms, with the highest score first.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetRoomsByScoreQuery : Query
    {
        public GetRoomsByScoreQuery()
        {
            Listen("SELECT * FROM rooms WHERE type = 'private' ORDER BY score DESC LIMIT 50", QueryType.DataTable);
        }
    }
}
