/*
 * Resets the visitors count to 0 on every rooms row, with no parameters.
 */
namespace Project_habSock3t.Storage.Querys
{
    class ClearVisitorsQuery : Query
    {
        public ClearVisitorsQuery()
        {
            //Types: Action
            this.Listen("UPDATE rooms SET visitors = 0", QueryType.Action);
        }
    }
}
