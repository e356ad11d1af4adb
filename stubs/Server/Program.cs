// Stands in for the game's server process: runs GameServer until Ctrl+C.
using System;
using System.IO;
using System.Threading;

namespace GameServerStandIn {

	public static class Program {

		/// <summary>
		/// Arguments: [port (default 4000)] [replies file (default replies.json next to the program)].
		/// </summary>
		public static void Main (string[] args) {
			int port = args.Length > 0 ? int.Parse (args [0]) : 4000;
			string repliesPath = args.Length > 1 ? args [1] : Path.Combine (AppContext.BaseDirectory, "replies.json");
			GameServer server = new GameServer (port, repliesPath);
			server.Start ();
			ManualResetEvent quit = new ManualResetEvent (false);
			Console.CancelKeyPress += (sender, e) => {
				e.Cancel = true;
				quit.Set ();
			};
			quit.WaitOne ();
			server.Stop ();
		}
	}
}
