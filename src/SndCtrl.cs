/*
 * EngineStart loops EngineSource and EnginePitch changes its pitch. The four effect methods route
 * their clips through PlayOneShot on the separate EffectsSource, so playing effects does not
 * change the engine source.
 */
using UnityEngine;

/// <summary>
/// The engine sound loops on its own source; clicks, wheels and crash play as one-shots.
/// </summary>
public class SndCtrl : MonoBehaviour
{
	public static SndCtrl Instance;
	public AudioSource EngineSource;
	public AudioSource EffectsSource;
	public AudioClip ButtonClickClip;
	public AudioClip WheelsCloseClip;
	public AudioClip WheelsContactClip;
	public AudioClip PlayerCrushClip;

	public void EngineStart()
	{
		if (!EngineSource) { Debug.LogError("SndCtrl EngineStart: EngineSource == null"); return; }
		EngineSource.loop = true;
		EngineSource.Play();
	}

	public void EngineStop()
	{
		if (EngineSource) { EngineSource.Stop(); }
	}

	public void EnginePitch(float pitch)
	{
		if (EngineSource) { EngineSource.pitch = pitch; }
	}

	public void ButtonClick() { PlayOneShot(ButtonClickClip); }
	public void WheelsClose() { PlayOneShot(WheelsCloseClip); }
	public void WheelsContact() { PlayOneShot(WheelsContactClip); }
	public void PlayerCrush() { PlayOneShot(PlayerCrushClip); }

	/// <summary>
	/// A missing source or clip logs an error and plays nothing, while EngineStop and EnginePitch
	/// skip silently when EngineSource is null.
	/// </summary>
	void PlayOneShot(AudioClip clip)
	{
		if (!EffectsSource || !clip) { Debug.LogError("SndCtrl PlayOneShot: EffectsSource or clip == null"); return; }
		EffectsSource.PlayOneShot(clip);
	}

	void Awake()
	{
		Instance = this;
	}
}
