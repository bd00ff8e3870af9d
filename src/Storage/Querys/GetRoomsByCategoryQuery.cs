/*
 * Builds a table query for up to 50 private rooms in one category.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetRoomsByCategoryQuery : Query
    {
        public GetRoomsByCategoryQuery(int _Category)
        {
            Listen("SELECT * FROM rooms WHERE category = @category AND type = 'private' LIMIT 50", QueryType.DataTable);
            Push("category", _Category);
        }
    }
}
