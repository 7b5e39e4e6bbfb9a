using UnityEngine;
using System.Collections;

public class DisableMeAfterSec : MonoBehaviour
{
	public float waitTime = 4;
	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// The timer restarts every time the object is enabled, so each activation lasts waitTime
	/// seconds.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(Timer());

	}

	// Update is called once per frame
	void Update()
	{

	}

	IEnumerator Timer()
	{
		yield return new WaitForSeconds(waitTime);
		transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Stopping coroutines on disable keeps an earlier timer from hiding a re-enabled object early.
	/// </summary>
	void OnDisable()
	{
		this.StopAllCoroutines();
	}
}
