using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelFailedPanel : MonoBehaviour
{


    void onEnable()
    {



    }
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 0;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
