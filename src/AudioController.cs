using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static AudioController Instance;

    public AudioClip buttonClickSound;

    void Awake()
    {
        Instance = this;
    }

    public static bool ButtonSound(Rect rect, string text)
    {
        return ButtonSound(rect, text, GUI.skin.button);
    }

    /// <summary>
    /// Draws a button and, on a click, plays the click through the AudioSource beside it.
    /// </summary>
    public static bool ButtonSound(Rect rect, string text, GUIStyle style)
    {
        bool clicked = GUI.Button(rect, text, style);
        if (clicked)
        {
            Instance.GetComponent<AudioSource>().PlayOneShot(Instance.buttonClickSound);
        }
        return clicked;
    }
}
