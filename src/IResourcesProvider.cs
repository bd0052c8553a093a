using UnityEngine;

/// <summary>
/// Interface for objects that provide asynchronously loaded resources.
/// </summary>
public interface IResourcesProvider
{
	/// <summary>
	/// Loads audio clip asynchronously.
	/// </summary>
	/// <param name="clip_name">Clip name.</param>
	/// <param name="onLoad">On load callback delegate.</param>
	void LoadAudioClip(string clip_name, System.Action<AudioClip> onLoad);
}
