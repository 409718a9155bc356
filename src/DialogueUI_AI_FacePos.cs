using UnityEngine;

// UnityC#
//no Mono
public class DialogueUI_AI_FacePos
{
	//對話流程圖人物頭用陣列
	public int[] lookAt = new int[]{1,1,1,1,-1,1,1,1,1,-1,-1,1,1,1,1,-1, 1,1,1,1,1,-1,1};
	//陣列座標資料
	public Vector3[] Pos = new Vector3[]{new Vector3(0.5f, 108, 0),new Vector3(2f, 89, 0), new Vector3(12.5f, 113, 0),new Vector3(5.7f, 111.39f, 0),
		new Vector3(9.6f,90.6f,0),new Vector3(8,61.4f,0),
		new Vector3(5.11f, 59, 0),new Vector3(-4.1f, 40, 0),new Vector3(12.76f,123,0),new Vector3(11.8f,83.36f,0),new Vector3(27.5f, 99.9f,0),new Vector3(-0.55f,103.2f,0),
		new Vector3(-7.43f,87.41f,0),new Vector3(22.8f,100.92f,0),new Vector3(-3.85f,105.97f,0),new Vector3(10.7f,100f,0),new Vector3(4.64f,52.65f,0),new Vector3(1.2f,59.4f,0),
		new Vector3(-2.8f,49.34f,0),new Vector3(14.7f, 117.4f, 0),new Vector3(9.1f, 85.44f, 0),new Vector3(22.2f, 99.5f, 0),
		new Vector3(0, 40, 0),
	};
	//陣列UI角色縮放資料
	public float[] scale = new float[]{	1.3f,1.28f,1.34f,1.52f,1.31f,
		1.32f,1.32f,1.25f,1.5f,1.16f,1.2f,1.24f,
		1.3f,1.235f,1.557f,1.14f,1.38f,1.2f,1.13f,1.53f,
		1.22f,1.2f,1.25f,
	};
	//角色名稱陣列
	public string[] Names = new string[] {"BeautyGirl","Fatman","Politician","Nurse","BookReader","StudentGirl","WrestlingWomen","RichWomen","Rocker","Killer","Lamia"};
	
}
