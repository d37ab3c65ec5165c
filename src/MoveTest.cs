using UnityEngine;

public class MoveTest : MonoBehaviour {

    public float speed = 5.0f;

    private Camera myCamera;

	// Use this for initialization
	void Start () {
        myCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
        float dis = Time.deltaTime * speed;
        // The object moves along its own forward axis. The camera aims at it first, then moves the
        // same distance along world forward.
        transform.Translate(Vector3.forward * dis);
        if(myCamera!=null)
        {
            myCamera.transform.LookAt(transform.position);
            myCamera.transform.Translate(Vector3.forward*dis,Space.World);
        }
	}
}
