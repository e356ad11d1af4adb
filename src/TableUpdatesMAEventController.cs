/*
 * Unity component that receives the application pause and quit callbacks from the engine.
 */
using UnityEngine;

public class TableUpdatesMAEventController : MonoBehaviour {
    
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
        }
    }

    void OnApplicationQuit()
    {
        
    }

}
