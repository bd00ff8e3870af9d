/*
 * Builds a table query for every private room of one owner, with no row limit.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetRoomsByOwnerIDQuery : Query
    {
        public GetRoomsByOwnerIDQuery(int _ID)
        {
            Listen("SELECT * FROM rooms WHERE owner = @owner AND type = 'private'", QueryType.DataTable);
            Push("owner", _ID);
        }
    }
}
