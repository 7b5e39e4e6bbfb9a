using UnityEngine;

/// <summary>
/// Hides this object's mesh at start while leaving the object and its colliders active.
/// </summary>
public class MeshRendererDisable : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		transform.GetComponent<MeshRenderer>().enabled = false;
	}

	// Update is called once per frame
	void Update()
	{

	}
}
