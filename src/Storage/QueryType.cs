/*
 * Selects how QueryObject.Push runs a command and what Output holds.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace Project_habSock3t.Storage
{
    enum QueryType : int
    {
        Integer,
        String,
        Boolean,
        DataRow,
        DataTable,
        Action
    }
}
