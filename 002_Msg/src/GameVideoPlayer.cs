/*
 * Plays a movie from StreamingAssets on a UI image and fades it in or out by tweening the player's
 * CanvasGroup alpha with DOTween. Start must have run first, since it sets Instance and caches the
 * CanvasGroup that every other method uses.
 */
using UnityEngine;
using DG.Tweening;
using System.IO;

public class GameVideoPlayer : MonoBehaviour
{
    public static GameVideoPlayer Instance;

    public AppVideoPlayer VideoPlayer;
    [HideInInspector]
    public float MaxVideoVolume;
    CanvasGroup videoPlayerCanvasGroup;

    public string movieName;
    public bool isFading;

    void Start()
    {
        Instance = this;
        videoPlayerCanvasGroup = VideoPlayer.GetComponent<CanvasGroup>();
    }

    public void StartVideo()
    {
        // An empty name returns before the alpha or the player is touched.
        if (movieName.Length == 0)
            return;

        videoPlayerCanvasGroup.alpha = 1.0f;
        VideoPlayer.StartPlay(Path.Combine(Application.streamingAssetsPath, movieName));
        isFading = false;
        
    }

    public void StopVideo()
    {
        isFading = false;
        VideoPlayer.Stop();
        VideoPlayer.TargetImage.enabled = false;
    }

    public bool IsPlaying()
    {
        return VideoPlayer.IsPlaying;
    }

    public void FadeIn()
    {
        // isFading stops repeated calls from stacking tweens. StartVideo, invoked by name 0.5 s
        // later, clears the flag again, so the alpha rises from 0 to 1 over 1 s while playback
        // starts halfway through the fade.
        if (!isFading)
        {
            isFading = true;
            VideoPlayer.TargetImage.enabled = true;
            videoPlayerCanvasGroup.alpha = 0;
            DOTween.To(() => videoPlayerCanvasGroup.alpha,v => videoPlayerCanvasGroup.alpha = v, 1f, 1);
            Invoke("StartVideo", 0.5f);
        }
    }

    public void ShowVideo()
    {
        videoPlayerCanvasGroup.alpha = 0.0f;
        // DOTween.Clear removes every running tween, not only this player's, before the 2 s fade
        // starts.
        DOTween.Clear();
        DOTween.To(() => videoPlayerCanvasGroup.alpha, v => videoPlayerCanvasGroup.alpha = v, 1f, 2);
        VideoPlayer.TargetImage.enabled = true;
        StartVideo();
    }

    public void HideVideo()
    {
        DOTween.Clear();
        videoPlayerCanvasGroup.alpha = 0.0f;
        VideoPlayer.TargetImage.enabled = false;
        VideoPlayer.Stop();
    }
}
