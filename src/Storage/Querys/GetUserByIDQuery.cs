/*
 * Queries the single users row whose id equals _ID, returned as a DataRow.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetUserByIDQuery : Query
    {
        public GetUserByIDQuery(int _ID)
        {
            this.Listen("SELECT * FROM users WHERE id = @id LIMIT 1", QueryType.DataRow);
            this.Push("id", _ID);
        }
    }
}
