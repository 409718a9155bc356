/*
 * Moves this object to (0, 1, -13) when the main camera's aspect is below 1.5, as with 4:3.
 */
using UnityEngine;

public class TargetPosChange : MonoBehaviour {

	// 當攝影機視野比例太寬或是太窄時，改變目標位置用
	void Awake () {
		
		if( Camera.main.aspect >= 1.7f )
		{
			return;
		}
		if( Camera.main.aspect >= 1.5f )
		{
			return;
		}
		//修正位置
		transform.position = new Vector3 (0, 1, -13);
		
		Utility.DebugUtils.Log("4:3");

	}
}
