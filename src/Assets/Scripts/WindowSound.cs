/*
 * Plays a named AudioManager sound when its GameObject is enabled or disabled. Each sound has its
 * own on/off flag.
 */
using UnityEngine;

public class WindowSound : MonoBehaviour
{
    public bool playOpenSound = true;
    public bool playCloseSound = true;
    public string openSound = "WindowOpen";
    public string closeSound = "WindowClose";
    
    AudioManager audioManager;

    private void OnEnable()
    {
        if(playOpenSound)
            audioManager.Play(openSound);
    }
    
    void OnDisable()
    {
        if(playCloseSound)
            audioManager.Play(closeSound);
    }

    /// <summary>
    /// OnEnable runs after Awake but before Start. Finding the manager here lets the first open
    /// sound play.
    /// </summary>
    void Awake()
    {
        audioManager = FindObjectOfType<AudioManager>();
    }
    void Start()
    {
        audioManager = FindObjectOfType<AudioManager>();
        // Empty names fall back to the defaults, but only from Start onward, after the first
        // OnEnable.
        if (openSound == "")
        {
            openSound = "WindowOpen";
        }
        if (closeSound == "")
        {
            closeSound = "WindowClose";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
