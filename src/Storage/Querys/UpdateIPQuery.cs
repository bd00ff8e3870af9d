/*
 * An Action query that stores _IP in the ip column of the user row with id _ID.
 */
using System;

namespace Project_habSock3t.Storage.Querys
{
    class UpdateIPQuery : Query
    {
        public UpdateIPQuery(string _IP, int _ID)
        {
            this.Listen("UPDATE users SET ip = @ip WHERE id = @id LIMIT 1", QueryType.Action);
            this.Push("ip", _IP);
            this.Push("id", _ID);
        }
    }
}
