/*
 * Builds a query for up to 50 private rooms whose name contains the text anywhere, with the most
 * visited first.
 */
namespace Project_habSock3t.Storage.Querys
{
    class SearchRoomsQuery : Query
    {
        public SearchRoomsQuery(string _Text)
        {
            Listen("SELECT * FROM rooms WHERE name LIKE @text AND type = 'private' ORDER BY visitors DESC LIMIT 50", QueryType.DataTable);
            Push("text", "%" + _Text + "%");
        }
    }
}
