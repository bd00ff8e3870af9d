/*
 * An Action query that sets the online column of user _ID to 1 for a true _State and 0 for false,
 * so the parameter is bound as an int.
 */
using System;

namespace Project_habSock3t.Storage.Querys
{
    class UpdateOnlineStateQuery : Query
    {
        public UpdateOnlineStateQuery(bool _State, int _ID)
        {
            this.Listen("UPDATE users SET online = @state WHERE id = @id LIMIT 1", QueryType.Action);

            if (_State)
            {
                this.Push("state", 1);
            }
            else
            {
                this.Push("state", 0);
            }

            this.Push("id", _ID);
        }
    }
}
