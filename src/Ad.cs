/*
 * Enables screen auto-rotation on start and logs each ad module callback with its placement and,
 * on failure, the error and cached flag.
 */
using UnityEngine;

public class Ad : MonoBehaviour
{
    /// <summary>
    /// Integer division happens before the float conversion, so an odd width of 1081 gives 540.
    /// </summary>
    float xCentre = Screen.width / 2;
    float yCentre = Screen.height / 2;


    void Start()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
    }

    void onModuleClosedEvent(string placement)
    {
        print("onModuleClosed:" + placement);

    }

    void onModuleFailedEvent(string placement, string error, bool cached)
    {
        print("onModuleFailed:" + placement + ":" + error + ":" + cached);
    }

    

    void onModuleLoadedEvent(string placement)
    {
        print("onModuleLoaded:" + placement);
    }

    void onModuleCachedEvent(string placement)
    {
        print("onModuleCached:" + placement);
    }

  
}
