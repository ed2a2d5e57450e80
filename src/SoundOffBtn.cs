using UnityEngine;

public class SoundOffBtn : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Flips the pause rather than setting it, so each click reverses the one before.
        AudioListener.pause = !AudioListener.pause;
        SoundOnBtn.OnOff = true;
    }
}
