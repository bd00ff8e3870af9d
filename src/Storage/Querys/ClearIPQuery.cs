/*
 * Sets the ip column to an empty string on every user row.
 */
namespace Project_habSock3t.Storage.Querys
{
    class ClearIPQuery : Query
    {
        public ClearIPQuery()
        {
            //Types: Action
            this.Listen("UPDATE users SET ip = ''", QueryType.Action);
        }
    }
}
