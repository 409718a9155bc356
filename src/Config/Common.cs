using UnityEngine;

namespace Config
{
	public class Common { 

		/// <summary>
		/// Marks an invalid number, so it must stay outside every range of real values.
		/// </summary>
		public const int InvalidNumber = -999;

		//IOS APP 的編號
		public const int IOS_Apple_ID = 0;

		//Android package
		public const string Android_Project_Name = "com.example.lamiasgameroom";
	}
}
