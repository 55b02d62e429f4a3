/*
 * Holds a level's values and, on Awake, registers itself with the Game_Controller singleton.
 */
using UnityEngine;

// The gameplay scene's level values.
public class LevelMeta : MonoBehaviour
{
    public int ref_player_health = 100;
    public int ref_player_copies;
    public int ref_Train_copies;
    public float ref_Time_level;

    void Awake()
    {
        Singleton<Game_Controller>.Instance.ref_level_meta = this;
    }
}
