using UnityEngine;

public class SoundOnBtn : MonoBehaviour
{
    public static bool OnOff = true;

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {

        // Flips the pause, so this button also turns sound back on if it was paused.
        AudioListener.pause = !AudioListener.pause;
        OnOff = false;

    }
}
