/*
 * Scene names kept as constants so scene loads, such as ForTest's load of MainGame, share one
 * spelling.
 */
using UnityEngine;

namespace Config
{
	public class LevelName
	{
		public const string Menu = "Menu";
		public const string Credits = "Credits";
		public const string MainGame = "MainGame";
		public const string Opening = "Opening";
		public const string Files = "Files";
		public const string GameOver = "GameOver";
		public const string Win = "Win";
		public const string Ending = "Ending";

		public const string Chapter = "Chapter";

	}
}
