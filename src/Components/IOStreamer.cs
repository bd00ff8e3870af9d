/*
 * Writes timestamped, colour-coded log lines to the console, and each method prints the time in
 * white before its own coloured text. Packet logs appear only when the system.logs setting reads
 * 1, and errors are also appended to Errors.log.
 */
using System;
using System.IO;

namespace Project_habSock3t.Components
{
	class IOStreamer
	{
        public IOStreamer(string _ConsoleTitle)
        {
            Console.Title = _ConsoleTitle;
        }

        private void AppendTime()
        {
            var Timestamp = DateTime.Now;

            Console.ForegroundColor = ConsoleColor.White;
            // Hyphens in the pattern are turned into colons afterwards, so the stamp reads
            // (dd/MM/yyyy HH:mm:ss) followed by a space.
            Console.Write(Timestamp.ToString("(dd/MM/yyyy HH-mm-ss) ").Replace("-", ":"));
        }

		public void AppendLog(string _Text)
		{
            AppendTime(); // Append Time

			Console.ForegroundColor = ConsoleColor.Green;
			Console.WriteLine(_Text);

			// Leaves a two-space indent after the line break, so the next timestamp starts
			// indented; the startup banner ends the same way.
			Console.Write("  ");
		}

        public void AppendDarkLog(string _Text)
        {
            AppendTime(); // Append Time

            Console.ForegroundColor = ConsoleColor.DarkGreen;
            Console.WriteLine(_Text);

            Console.Write("  ");
        }

        public void AppendIncomingPacketLog(string _Text, int _ID)
        {
            // The setting is read and parsed again on every call, so Configuration must already
            // exist, and a non-numeric value throws; any value other than 1 suppresses the line.
            if (int.Parse(System.Configuration.Read("system.logs")) == 1)
            {
                AppendTime(); // Append Time

                Console.ForegroundColor = ConsoleColor.DarkGray;
                Console.Write("Incoming ");
                Console.Write("(" + _ID + ") ");

                Console.ForegroundColor = ConsoleColor.DarkYellow;
                Console.WriteLine(_Text);

                Console.Write("  ");
            }
        }

         public void AppendOutgoingPacketLog(string _Text, int _ID)
         {
            if (int.Parse(System.Configuration.Read("system.logs")) == 1)
            {
                AppendTime(); // Append Time

                Console.ForegroundColor = ConsoleColor.DarkGray;
                Console.Write("Outgoing ");
                Console.Write("(" + _ID + ") ");

                Console.ForegroundColor = ConsoleColor.DarkYellow;
                Console.WriteLine(_Text);

                Console.Write("  ");
             }
        }

        public void AppendError(string _Text)
        {
            AppendTime(); // Append Time

            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(_Text);

             Console.Write("  ");

            // Save
            var Timestamp = DateTime.Now;

            // Takes a fresh timestamp, so the file stamp can differ slightly from the console one;
            // each entry is followed by a blank line.
            File.AppendAllText("Errors.log", Timestamp.ToString("(dd/MM/yyyy HH-mm-ss) ").Replace("-", ":") + _Text);
            File.AppendAllText("Errors.log", Environment.NewLine + Environment.NewLine);
        }
    }
}
