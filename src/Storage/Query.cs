/*
 * Describes one parameterised SQL statement and the kind of result wanted; subclasses call Listen
 * first, since it creates the parameter list, and then Push for each parameter.
 */
namespace Project_habSock3t.Storage
{
    using MySql.Data.MySqlClient;
    using global::System.Collections.Generic;

    class Query
    {
        public string Command { get; private set; }
        public List<MySqlParameter> Parameters { get; private set; }
        public QueryType OutType { get; private set; }

        public void Listen(string Command, QueryType OutType)
        {
            this.Command = Command;
            this.OutType = OutType;

            this.Parameters = new List<MySqlParameter>();
        }

        public void Push(string Name, object Item)
        {
            // The name gains an @ prefix, so Push("ip", x) binds @ip.
            this.Parameters.Add(new MySqlParameter(string.Format("@{0}", Name), Item));
        }

        public void Dispose()
        {
            this.Command = null;
            this.Parameters = null;
        }
    }
}
