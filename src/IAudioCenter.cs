/*
 * Declares the sound operations an audio backend provides: init, loading and unloading clips by
 * integer id, and playing them with optional volume settings.
 */
using UnityEngine;

public interface IAudioCenter
{
	void Init();
	void PlaySound (int soundID);
	void PlaySound (int soundID, float volume);
	void PlaySound (int soundID, float leftVolume, float rightVolume, int priority, int loop, float rate);
	int LoadSound (string soundName);
	void UnloadSound (int soundId);
}
