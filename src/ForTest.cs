/*
 * Test helper that stores a chosen level and loads the MainGame scene.
 */
using UnityEngine;
using UserData;
using Config;

public class ForTest : MonoBehaviour {

	//跳關測試
	public void JumpToLevel(int level){

		UserDataHelper.Instatce.setLevel(level);

		Application.LoadLevel(LevelName.MainGame);
	}
}
