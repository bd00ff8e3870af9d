// Stand-in for the hotel's website, which can't be had here: signing in there sets the player's
// address in users.ip, and the game server then logs in whoever connects from that address.
// Creates the user where missing. Reads the database settings of Configs.habdata in the working directory.
// Use: dotnet run --file ../stubs/signin.cs -- USERNAME ADDRESS   (from the folder that holds Configs.habdata)
#:package MySql.Data@26.10.0

using System;
using System.IO;
using System.Linq;
using MySql.Data.MySqlClient;

var Settings = File.ReadAllLines("Configs.habdata").Where(Line => !Line.StartsWith("#") && Line.Contains('='))
    .Select(Line => Line.Split('=', 2)).ToDictionary(Pair => Pair[0].Trim().ToLower(), Pair => Pair[1].Trim());

if (args.Length != 2)
{
    Console.Error.WriteLine("Use: signin USERNAME ADDRESS");
    return 1;
}

var Builder = new MySqlConnectionStringBuilder
{
    Server = Settings["mysql.host"],
    Port = uint.Parse(Settings["mysql.port"]),
    UserID = Settings["mysql.user"],
    Password = Settings["mysql.pass"],
    Database = Settings["mysql.name"]
};

using var Connection = new MySqlConnection(Builder.ConnectionString);
Connection.Open();

var Command = new MySqlCommand("INSERT IGNORE INTO users (username, registerdate) VALUES (@username, UNIX_TIMESTAMP()); "
    + "UPDATE users SET ip = @ip WHERE username = @username", Connection);
Command.Parameters.AddWithValue("@username", args[0]);
Command.Parameters.AddWithValue("@ip", args[1]);
Command.ExecuteNonQuery();

Console.WriteLine(args[0] + " signed in from " + args[1] + ".");
return 0;
