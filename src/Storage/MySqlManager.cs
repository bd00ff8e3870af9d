/*
 * Builds a pooled MySQL connection string from configuration at construction, then runs Query
 * objects through a new QueryStream per call. GetObject returns the single result, InvokeQuery
 * runs a query and discards the result, and GetObjects gathers several results onto a Stack.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace Project_habSock3t.Storage
{
    class MySqlManager
    {
        public string QueryHandlerString { get; private set; }

        public MySqlManager()
        {
            MySqlConnectionStringBuilder Con = new MySqlConnectionStringBuilder();

            // The keys are lowercase to match Configuration's lowercased keys. A missing numeric
            // key returns null, uint.Parse throws, and construction stops.
            Con.Server = Core.Configuration.Read("mysql.host");
            Con.Port = uint.Parse(Core.Configuration.Read("mysql.port"));
            Con.UserID = Core.Configuration.Read("mysql.user");
            Con.Password = Core.Configuration.Read("mysql.pass");
            Con.Database = Core.Configuration.Read("mysql.name");
            Con.Pooling = true;
            Con.MinimumPoolSize = uint.Parse(Core.Configuration.Read("mysql.minpool"));
            Con.MaximumPoolSize = uint.Parse(Core.Configuration.Read("mysql.maxpool"));

            this.QueryHandlerString = Con.ConnectionString;
        }

        public void InvokeQuery(Query Query)
        {
            this.GetObject(Query);
        }

        public QueryObject GetObject(Query Query)
        {
            // Each call opens and disposes its own QueryStream, so calls share no stream.
            using (QueryStream Stream = new QueryStream())
            {
                Stream.Push(Query);
                return Stream.Pop();
            }
        }

        public Stack<QueryObject> GetObjects(params Query[] Querys)
        {
            Stack<QueryObject> Stack = new Stack<QueryObject>();

            using (QueryStream Stream = new QueryStream())
            {
                foreach (Query Query in Querys)
                {
                    Stream.Push(Query);
                }

                // Each popped result is pushed onto the returned Stack, so the first popped ends
                // at the bottom and the last on top.
                while (Stream.Querys.Count > 0)
                {
                    Stack.Push(Stream.Pop());
                }
            }

            return Stack;
        }
    }
}
