/*
 * Animation state names for the book, kept as constants.
 */
using UnityEngine;

namespace Config
{
	public class BookAniName
	{
		public const string Begin      = "Begin";
		public const string Next      = "NextPageAnimation";             
		public const string Back      = "BackPageAnimation";             
	}
}
