using System.IO;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Video;

/*
This script controls the right panel behavior, that it is the buttons to select the desired page, the
gif with the capture of the action and the explanation header of the category.
*/
public class PagePanelController : MonoBehaviour
{
    public Sprite[] buttonStatus;
    public Button[] xyzButtons;
    public Image gif;
    public Image trackpadImage;
    /// <summary>
    /// gifs and videos are indexed by the same button index and need at least as many entries as
    /// xyzButtons.
    /// </summary>
    public Sprite[] gifs;
    public RawImage trackpadRawImage;
    public VideoPlayer windowVideoPlayer;
    public VideoPlayer trackpadVideoPlayer;
    
    [System.Serializable]
    public struct VideoEntry
    {
        public string windowVideoFile;
        public string trackpadVideoFile;
    }

    public VideoEntry[] videos;
    
    public int lastButtonIndex;
    private TutorialPanelController tutorialPanelController;
    private RenderTexture trackpadTexture;

    /*
    Awake is the first function called on the script, it allows to get the proper references to the componentsthat are going to be used
    */
    private void Awake()
    {
        tutorialPanelController = transform.parent.GetComponent<TutorialPanelController>();
        // The texture is captured once so it can be reattached after a page without a trackpad
        // video clears it.
        trackpadTexture = trackpadVideoPlayer.targetTexture;
        
        // Awake selects page 0, so the arrays need at least one entry and trackpadVideoPlayer must
        // be assigned.
        SetButtonStatus(0);
    }
    
    /*
    This method is called when the category button is clicked, setting the animated gif and bar explanation of the action 
    page. It also sets the active or inactive sprite as well fror the XYZ buttons.
    
    buttonIndex: the index of the clicked or selected button
    */
    public void SetButtonStatus(int buttonIndex)
    {
        // Sets all buttons to the inactive status
        for (int i = 0; i < xyzButtons.Length; i++)
        {
            xyzButtons[i].image.sprite = buttonStatus[0];
        }
        // Sets the specific index button to the active status
        xyzButtons[buttonIndex].image.sprite = buttonStatus[1];

        // Sets the gif image to the one that match the selected category
        gif.sprite = gifs[buttonIndex];
        // Stores the last index button pressed, so it is easier to set while the XYZ buttons are changing
        lastButtonIndex = buttonIndex;
        
        SetVideoPlayer(buttonIndex);
    }
    
    public void SetVideoPlayer(int buttonIndex)
    {
        string videoPath = videos[buttonIndex].windowVideoFile;
        SetupPlayer(windowVideoPlayer, videoPath);
        StartCoroutine(PlayPrepared(windowVideoPlayer));

        string trackpadVideoPath  = videos[buttonIndex].trackpadVideoFile;
        // A null or empty trackpad file means the static image is shown instead of the video.
        if (!string.IsNullOrEmpty(trackpadVideoPath))
        {
            trackpadImage?.gameObject.SetActive(false);
            trackpadRawImage?.gameObject.SetActive(true);

            trackpadVideoPlayer.targetTexture = trackpadTexture;
            SetupPlayer(trackpadVideoPlayer, trackpadVideoPath);
            StartCoroutine(PlayPrepared(trackpadVideoPlayer));
        }
        else
        {
            trackpadVideoPlayer.Stop();
            // The texture is cleared so the stopped player no longer writes into the raw image
            // texture.
            trackpadVideoPlayer.targetTexture = null;
            
            // The two images are only swapped when trackpadImage is assigned, and trackpadRawImage
            // is then assumed assigned as well.
            if (trackpadImage != null)
            {
                trackpadImage.gameObject.SetActive(true);
                trackpadRawImage.gameObject.SetActive(false);
            }
        }
    }
        
    System.Collections.IEnumerator PlayPrepared(VideoPlayer vp)
    {
        // 1) Ask Unity to preload the first decoded frame
        vp.Prepare();
        // Polls once per frame, so a file that never prepares keeps this coroutine waiting.
        while (!vp.isPrepared)
            yield return null;

        // 2) Now actually start playback
        yield return null;  // give it 1 extra tick
        vp.Play();
    }

    private void SetupPlayer(VideoPlayer vp, string filename)
    {
        vp.Stop();
        // Files are resolved under StreamingAssets; Path.Combine returns the filename alone if it
        // is an absolute path.
        vp.source         = VideoSource.Url;
        vp.renderMode     = VideoRenderMode.RenderTexture;
        // Tutorial videos play without audio.
        vp.audioOutputMode= VideoAudioOutputMode.None;
        vp.url            = Path.Combine(Application.streamingAssetsPath, filename);
    }
}
