/*
 * Resets event_category to 0 on every rooms row, with no parameters.
 */
namespace Project_habSock3t.Storage.Querys
{
    class ClearEventsQuery : Query
    {
        public ClearEventsQuery()
        {
            //Types: Action
            this.Listen("UPDATE rooms SET event_category = 0", QueryType.Action);
        }
    }
}
