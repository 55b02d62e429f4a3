/*
 * Keeps one persistent instance and relays UI requests through two static events, so callers need
 * no reference to the screens that subscribe.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ActionHandler : MonoBehaviour
{

    private static ActionHandler instance;
    public static event Action<int> ref_UIScreens;
    public static event Action ref_UpdateUI;

    void Awake()
    {
       

        // Only the first instance survives scene loads; later copies destroy their whole
        // GameObject.
        if (!instance)
        {

            instance = this;
            DontDestroyOnLoad(gameObject);

        }
        else
        {
            Destroy(gameObject);

        }
    }
    public static void setUIScreen(int screenIndex)
    {
        if (ref_UIScreens != null)
        {
            ref_UIScreens(screenIndex);

        }
    }
    public static void Update_UI()
    {
        if (ref_UpdateUI != null)
        {
            ref_UpdateUI();

        }
    }
}
