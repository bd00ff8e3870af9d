/*
 * Fetches a single user row through a query object and wraps it in a User, looked up by IP, by ID
 * or by username; each method returns null when no row comes back.
 */
using System.Data;
using Project_habSock3t.Storage.Querys;

namespace Project_habSock3t.Habbo.Users
{
    class UsersManager
    {
        /// <summary>
        /// Matches only on the address string passed in, which InitHotel takes from the socket's
        /// remote endpoint.
        /// </summary>
        public User Authenticate(string _IP)
        {
            var Row = System.MySqlManager.GetObject(new AuthenticateQuery(_IP)).GetOutput<DataRow>();

            if (Row != null)
                return new User(Row);
            else
                return null;
        }

        public User GetByID(int _ID)
        {
            var Row = System.MySqlManager.GetObject(new GetUserByIDQuery(_ID)).GetOutput<DataRow>();

            if (Row != null)
                return new User(Row);
            else
                return null;
        }

        public User GetByUsername(string _Username)
        {
            var Row = System.MySqlManager.GetObject(new GetUserByUsernameQuery(_Username)).GetOutput<DataRow>();

            if (Row != null)
                return new User(Row);
            else
                return null;
        }
    }
}
