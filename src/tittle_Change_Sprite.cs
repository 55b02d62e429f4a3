/*
 * Sets the title sprite from the language saved under "setlanguage" every time the object is
 * enabled, so a language change shows the next time it is enabled. tittle_Sprites must hold seven
 * entries in the order English, Chinese, Dutch, Japanese, Portuguese, French, Arabic. A missing or
 * unrecognized language value falls back to index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class tittle_Change_Sprite : MonoBehaviour
{
    public Image Tittle_Image;
    public Sprite[] tittle_Sprites;
    private static Dictionary<string, int> bd;

    void OnEnable()
    {
        // Matching is exact and case-sensitive, so a stored "english" takes the default branch and
        // gets sprite 0.
        switch (PlayerPrefs.GetString("setlanguage"))
        {
            case "English":
                Tittle_Image.sprite = tittle_Sprites[0];
                Debug.Log("the tittle updated value is 0"); 
                break;

            case "Chinese":
                Tittle_Image.sprite = tittle_Sprites[1];
                Debug.Log("the tittle updated value is 1");
                break;
            case "Dutch":
                Tittle_Image.sprite = tittle_Sprites[2];
                Debug.Log("the tittle updated value is 2");
                break;
            case "Japanese":
                Tittle_Image.sprite = tittle_Sprites[3];
                Debug.Log("the tittle updated value is 3");
                break;
            case "Portuguese":
                Tittle_Image.sprite = tittle_Sprites[4];
                Debug.Log("the tittle updated value is 4");
                break;
            case "French":
                Tittle_Image.sprite = tittle_Sprites[5];
                Debug.Log("the tittle updated value is 5");
                break;
            case "Arabic":
                Tittle_Image.sprite = tittle_Sprites[6];
                Debug.Log("the tittle updated value is 6");
                break;
            default:
                Tittle_Image.sprite = tittle_Sprites[0];
                Debug.Log("the tittle updated default value is 0");
                break;
        }
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
