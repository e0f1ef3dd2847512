using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Plays a clip on a RawImage with its audio, looping once it starts.
/// </summary>
public class StreamVideo : MonoBehaviour
{
    public RawImage image;
    public VideoClip videoToPlay;
    private VideoPlayer videoPlayer;
    private VideoSource videoSource;

    // Un control de audio para reproducir el audio del video
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// The first call adds a VideoPlayer and an AudioSource to this object; later calls reuse them.
    /// </summary>
    public void Play(VideoClip vc)
    {
        StartCoroutine(playVideo(vc));
    }

    public IEnumerator playVideo(VideoClip vc)
    {
        //Add VideoPlayer to the GameObject
        if (videoPlayer == null) videoPlayer = gameObject.AddComponent<VideoPlayer>();

        // Add AudioSource
        if (audioSource == null) audioSource = gameObject.AddComponent<AudioSource>();

        //Disable Play on Awake for both Video and Audio
        videoPlayer.playOnAwake = false;
        // Stops the added AudioSource from playing on its own before the clip's audio is routed
        // into it.
        audioSource.playOnAwake = false;
        audioSource.Pause();

       
        

        //We want to play from video clip not from url
        videoPlayer.source = VideoSource.VideoClip;

        //Set Audio Output to AudioSource
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;

        //Assign the Audio from Video to AudioSource to be played
        videoPlayer.EnableAudioTrack(0, true);
        // Has to come before Prepare so the audio track is routed into this source.
        videoPlayer.SetTargetAudioSource(0, audioSource);

        //Set video To Play then prepare Audio to prevent Buffering

        videoPlayer.clip = vc;
        // Prepare runs asynchronously, so the texture is not ready until isPrepared turns true.
        videoPlayer.Prepare();

        //Wait until video is prepared
        while (!videoPlayer.isPrepared)
        {
            // Waits one frame per pass rather than blocking the main thread.
            yield return null;
        }

        //Assign the Texture from Video to RawImage to be displayed
        image.texture = videoPlayer.texture;

        //Play Video
        videoPlayer.Play();


        // Set after Play, so looping applies from the first time the clip reaches its end.
        videoPlayer.isLooping = true;

        //Play Sound
        audioSource.Play();


        // With looping on, this keeps the coroutine alive until the video stops.
        while (videoPlayer.isPlaying)
        {
            yield return null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Throws if called before any Play, because videoPlayer is still null.
    /// </summary>
    public void StopVideo()
    {
        videoPlayer.Stop();
    }
}
