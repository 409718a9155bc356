/*
 * Folder prefix for sprite resource paths, ending in a slash for appending.
 */
using UnityEngine;

namespace Config
{
	public class RescourcePath
	{
		public const string Sprites    = "Sprites/";                 
	}
}
