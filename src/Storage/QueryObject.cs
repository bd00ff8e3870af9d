/*
 * Runs one Query through MySqlHelper with Core.MySqlManager's connection string and stores the
 * result in Output, shaped by the query's OutType. The instance Push runs and then disposes the
 * query. The static Push wraps it for callers that want only the output, and GetOutput<T> casts
 * Output.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;

namespace Project_habSock3t.Storage
{
    class QueryObject
    {
        public object Output { get; private set; }

        public void Push(Query Query)
        {
            switch (Query.OutType)
            {
                // Action runs the command with no result, so Output stays null.
                case QueryType.Action:
                    MySqlHelper.ExecuteNonQuery(Core.MySqlManager.QueryHandlerString, Query.Command, Query.Parameters.ToArray());
                    break;

                case QueryType.DataRow:
                    this.Output = MySqlHelper.ExecuteDataRow(Core.MySqlManager.QueryHandlerString, Query.Command, Query.Parameters.ToArray());
                    break;

                case QueryType.DataTable:
                    // Only the first table of the returned DataSet is kept.
                    this.Output = MySqlHelper.ExecuteDataset(Core.MySqlManager.QueryHandlerString, Query.Command, Query.Parameters.ToArray()).Tables[0];
                    break;

                case QueryType.String:
                    // Convert.ToString turns a null scalar into an empty string. Convert.ToInt32
                    // below turns null into 0, so Boolean gives false when there is no row.
                    this.Output = Convert.ToString(MySqlHelper.ExecuteScalar(Core.MySqlManager.QueryHandlerString, Query.Command, Query.Parameters.ToArray()));
                    break;

                case QueryType.Integer:
                    this.Output = Convert.ToInt32(MySqlHelper.ExecuteScalar(Core.MySqlManager.QueryHandlerString, Query.Command, Query.Parameters.ToArray()));
                    break;

                case QueryType.Boolean:
                    this.Output = Convert.ToInt32(MySqlHelper.ExecuteScalar(Core.MySqlManager.QueryHandlerString, Query.Command, Query.Parameters.ToArray())) > 0;
                    break;
            }

            Query.Dispose();
        }

        public static void Push(Query Query, out object Output)
        {
            QueryObject Object = new QueryObject();
            Object.Push(Query);
            Output = Object.Output;
            Query.Dispose();
        }

        public T GetOutput<T>()
        {
            // Output is null after an Action query, so a value-type T throws here.
            return (T)this.Output;
        }
    }
}
