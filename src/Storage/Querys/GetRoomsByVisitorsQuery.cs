/*
 * Builds a query for up to 50 private rooms, ordered from most visitors down.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetRoomsByVisitorsQuery : Query
    {
        public GetRoomsByVisitorsQuery()
        {
            Listen("SELECT * FROM rooms WHERE type = 'private' ORDER BY visitors DESC LIMIT 50", QueryType.DataTable);
        }
    }
}
