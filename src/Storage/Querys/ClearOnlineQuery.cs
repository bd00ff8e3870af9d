/*
 * Marks every user row offline by setting online to 0.
 */
namespace Project_habSock3t.Storage.Querys
{
    class ClearOnlineQuery : Query
    {
        public ClearOnlineQuery()
        {
            //Types: Action
            this.Listen("UPDATE users SET online = 0", QueryType.Action);
        }
    }
}
