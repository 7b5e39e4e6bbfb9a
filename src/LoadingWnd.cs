using UnityEngine;


/// <summary>
/// Has no behaviour of its own. It only marks the loading window object.
/// </summary>
public class LoadingWnd : MonoBehaviour {
	
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
