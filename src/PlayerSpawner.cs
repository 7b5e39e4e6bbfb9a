/*
 * Makes the plane and the wreck as copies of its two templates, each at the given transform's
 * position and rotation. Each spawn first destroys the copy it last stored. A null template or
 * transform logs an error and stores null.
 */
using UnityEngine;

/// <summary>
/// Makes the player plane and its wreck from their prefabs, and removes them.
/// </summary>
public class PlayerSpawner : MonoBehaviour
{
	public static PlayerSpawner Instance;
	public GameObject PlayerPref;
	public GameObject PlayerCrashedPref;
	GameObject player;
	GameObject playerCrashed;

	public void Spawn(Transform pos)
	{
		KillPlayer();
		player = SpawnFrom(PlayerPref, pos);
	}

	public void SpawnCrashed(Transform pos)
	{
		KillCrushed();
		playerCrashed = SpawnFrom(PlayerCrashedPref, pos);
	}

	GameObject SpawnFrom(GameObject pref, Transform pos)
	{
		if (!pref || !pos) { Debug.LogError("PlayerSpawner SpawnFrom: prefab or position == null"); return null; }
		return Instantiate(pref, pos.position, pos.rotation) as GameObject;
	}

	public void KillPlayer()
	{
		if (player) { Destroy(player); }
	}

	public void KillCrushed()
	{
		if (playerCrashed) { Destroy(playerCrashed); }
	}

	void Awake()
	{
		Instance = this;
	}
}
