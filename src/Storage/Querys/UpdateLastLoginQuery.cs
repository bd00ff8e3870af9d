/*
 * An Action query that writes _Timestamp, a double, into lastlogin for the user with id _ID; the
 * caller sets the timestamp's unit.
 */
using System;

namespace Project_habSock3t.Storage.Querys
{
    class UpdateLastLoginQuery : Query
    {
        public UpdateLastLoginQuery(double _Timestamp, int _ID)
        {
            this.Listen("UPDATE users SET lastlogin = @timestamp WHERE id = @id LIMIT 1", QueryType.Action);
            this.Push("timestamp", _Timestamp);
            this.Push("id", _ID);
        }
    }
}
