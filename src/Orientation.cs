using UnityEngine;

/// <summary>
/// Escape is the Android back key, so pressing back quits the app.
/// </summary>
public class Orientation : MonoBehaviour
{
    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //Ao apertar o esc no android, fecha
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}
