/*
 * Copies a transform from one object onto another inside the editor.
 */
using UnityEngine;

public class CopyPos : MonoBehaviour {
	/// <summary>
	/// These fields are static, so every instance shares them. SavePos on one object and CopyPosTO
	/// on another copies across.
	/// </summary>
	public static Vector3 Pos;
	public static Quaternion rota;
	public static Vector3 size;
	
	[ContextMenu("CopyPosTO")]
	
	public void CopyPosTO(){
		// The position and rotation are in world space, but the scale is local.
		transform.position = Pos;
		transform.rotation = rota;
		transform.localScale = size;
		
	}
	

	[ContextMenu("SavePos")]	
	 public void SavePos(){
		Pos = transform.position;
		rota = transform.rotation;
		size = transform.localScale;
		
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
