// The Unity player's part for the program: settings, the "Loading" and "First" scenes, frames in real time, input from standard input.
namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Player player = new Player(Settings.FromEnvironment());
			player.Start();
			player.Run(System.Console.In, System.Console.Out);
			return 0;
		}
	}
}
