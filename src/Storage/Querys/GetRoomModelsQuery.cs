/*
 * Builds a query that returns the whole models table, which RoomModels reads at startup.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetRoomModelsQuery : Query
    {
        public GetRoomModelsQuery()
        {
            Listen("SELECT * FROM models", QueryType.DataTable);
        }
    }
}
