/*
 * On a collision with an object tagged "GroundCrash", logs it, draws its contact normals in the
 * editor view, and tells the airbus controller singleton to crash, if one exists.
 */
using UnityEngine;

public class CrashGroundListener : MonoBehaviour
{

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "GroundCrash")
		{
			Debug.Log("GroundCrash Collided obj name is= "+collision.gameObject.name);
			
			// Debug-draw all contact points and normals                
			foreach (ContactPoint contact in collision.contacts)
			{
				Debug.DrawRay(contact.point, contact.normal, Color.white);
			}

			if (AirBusCtrl.Instance) 
			{
				AirBusCtrl.Instance.Crush();
			}
		}
	}
}
