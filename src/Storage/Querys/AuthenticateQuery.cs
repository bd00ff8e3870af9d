/*
 * Selects at most one user row whose ip column equals the bound @ip value.
 */
namespace Project_habSock3t.Storage.Querys
{
    class AuthenticateQuery : Query
    {
        public AuthenticateQuery(string _IP)
        {
            //Types: DataRow
            this.Listen("SELECT * FROM users WHERE ip = @ip LIMIT 1", QueryType.DataRow);
            this.Push("ip", _IP);
        }
    }
}
