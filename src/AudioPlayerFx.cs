/*
 * Plays a clip from Sounds by index at this object's position, using a volume that LateUpdate
 * re-reads from PlayerPrefs every frame.
 */
using UnityEngine;

public class AudioPlayerFx : MonoBehaviour
{
	
    public AudioClip[] Sounds;
	
	public float AudioFxVolume;
	
	 public void AudioPlayer(int SoundId)
    {
		
		
        AudioSource.PlayClipAtPoint(Sounds[SoundId], transform.position,AudioFxVolume);
		
		
    }
	
	
	 void  LateUpdate ()
    {
		
		AudioFxVolume=PlayerPrefs.GetFloat("AudioFxVolume");
		
	}
	
	
}
