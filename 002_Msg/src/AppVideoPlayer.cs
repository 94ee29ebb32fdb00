/*
 * Plays a video from a URL through the VideoPlayer on the same object, which RequireComponent
 * makes Unity add.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Plays a movie file onto TargetImage.
/// </summary>
[RequireComponent(typeof(VideoPlayer))]
public class AppVideoPlayer : MonoBehaviour
{
    public RawImage TargetImage;

    private VideoPlayer player
    {
        // Fetched again on every access instead of being cached.
        get { return gameObject.GetComponentSafe<VideoPlayer>(); }
    }

    public bool IsPlaying
    {
        get { return player.isPlaying; }
    }

    public void StartPlay(string path)
    {
        player.url = path;
        player.Play();
    }

    public void Stop()
    {
        player.Stop();
    }
}
