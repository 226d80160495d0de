using UnityEngine;

public static class Program
{
	// The game's build settings: its scenes in build order, each with the script it holds.
	public static void Main(string[] args)
	{
		TextPlayer.Run(args,
			("Mainmenu", typeof(main_menu)),
			("level1", null),
			("level2", null),
			("level3", null),
			("levelmanue", typeof(levelmanue)));
	}
}
