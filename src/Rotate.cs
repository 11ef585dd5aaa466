using UnityEngine;

public class Rotate : MonoBehaviour {
	   
	public float speed;
	  
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	 
		 transform.Rotate(new Vector3 (0, speed* Time.deltaTime,-1));
	}
}
