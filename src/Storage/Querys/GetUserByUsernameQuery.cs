/*
 * Queries at most one users row matching _Username, bound as the @username parameter and returned
 * as a DataRow.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetUserByUsernameQuery : Query
    {
        public GetUserByUsernameQuery(string _Username)
        {
            this.Listen("SELECT * FROM users WHERE username = @username LIMIT 1", QueryType.DataRow);
            this.Push("username", _Username);
        }
    }
}
