using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the chosen plane's model and hides the others.
/// </summary>
public class CurrentSkinPlayer : MonoBehaviour
{
	public static CurrentSkinPlayer Instance;
	public List<GameObject> Skins;

	public void SetCurrentSkinNum(int num)
	{
		for (int i = 0; i < Skins.Count; i++)
		{
			if (Skins[i]) { Skins[i].SetActive(i == num); }
		}
	}

	void Awake()
	{
		Instance = this;
	}
}
