/*
 * On Player entry, switches to songName if it is set and not already loaded; otherwise it plays
 * musicTrack, or stops the music when neither is given.
 */
using UnityEngine;

public class MusicTrigger : MonoBehaviour
{
    public MusicManager music;
    public string songName;
    public AudioClip musicTrack;

    public void Start()
    {
        music = FindObjectOfType<MusicManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // A songName that is not a trackList key makes this indexer throw before StartMusic is
        // reached.
        if (other.CompareTag("Player") && (songName.Length == 0 || music.audioSource.clip != music.trackList[songName]))
        {
            if(songName.Length > 0)
            {
                music.StartMusic(songName);
            }
            else if(musicTrack)
            {
                music.StartMusic(musicTrack);
            }
            else
            {
                music.StopMusic();
                Debug.Log("No such track exists");
            }      
        }
    }
}
