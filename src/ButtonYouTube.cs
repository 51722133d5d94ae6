/*
 * Exposes a button handler that opens a fixed YouTube channel page.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour {
    
   
    public void OpenUrlYouTube()
    {
        Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID?sub_confirmation=1");
    }
}
