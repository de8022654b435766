using UnityEngine;

public class Test_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float xLenth,yLenth;

		// Half the height in world units seen at a distance of 19 with a 4.5 degree half angle,
		// about 1.5.
		yLenth = 19 * Mathf.Tan(4.5f * Mathf.Deg2Rad);
	
		// Scales by the 320 by 480 aspect ratio, about 1.0.
		xLenth = yLenth * 320/480;

		print (yLenth.ToString()+" "+xLenth.ToString());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
