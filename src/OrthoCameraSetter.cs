/*
 * Makes the camera orthographic with a half-height of targetHeight/2 and centres it on the target
 * rectangle, so one world unit equals one target pixel. For example, 1024×768 gives size 384 at
 * (512, 384, -1500); the size is also published as screenSize.
 */
using UnityEngine;


[ExecuteInEditMode]
public class OrthoCameraSetter : MonoBehaviour {
	public int targetWidth = 1024;
	public int targetHeight = 768;
    
	private Camera camera;
	private new Transform transform;



    private static Vector2 screenSize_;
    public static Vector2 screenSize { get { return screenSize_; } }

    void Start()
	{
        screenSize_ = new Vector2(targetWidth,targetHeight);
        camera = GetComponent<Camera>();
		
		camera.orthographic = true;
		
		camera.far = 10000;
		
		camera.orthographicSize = screenSize.y / 2;
		
		transform = base.transform;
		
		transform.position = new Vector3(screenSize.x/2,screenSize.y/2,-1500);
	}
}
