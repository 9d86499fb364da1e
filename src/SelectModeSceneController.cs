/*
 * Switches between the scene's screens: SetUiType activates only the screen whose index equals the
 * UIType's value. Awake publishes the instance so other scripts can call it.
 */
using UnityEngine;

public class SelectModeSceneController : MonoBehaviour
{
    public enum UIType
    {
        MainMenu,
        StoreMenu,
        BottlesMenu
    };

    public static SelectModeSceneController Instance;

    /// <summary>
    /// One screen for each UIType, in UIType order.
    /// </summary>
    public GameObject[] screens;

    void Awake()
    {
        Instance = this;
    }

    public void SetUiType(UIType uiType)
    {
        for (int i = 0; i < screens.Length; i++)
        {
            screens[i].SetActive(i == (int)uiType);
        }
    }
}
