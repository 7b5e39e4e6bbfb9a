using UnityEngine;

/// <summary>
/// Shows the explosion at a place; the explosion hides itself with DisableMeAfterSec.
/// </summary>
public class PlayerExplosion : MonoBehaviour
{
	public static PlayerExplosion Instance;
	public GameObject ExplosionObj;

	public void Spawn(Vector3 pos)
	{
		if (!ExplosionObj) { Debug.LogError("PlayerExplosion Spawn: ExplosionObj == null"); return; }
		ExplosionObj.transform.position = pos;
		// Re-enabling restarts its hiding timer.
		ExplosionObj.SetActive(false);
		ExplosionObj.SetActive(true);
	}

	void Awake()
	{
		Instance = this;
	}
}
