using UnityEngine;

public class TapToCon : MonoBehaviour
{
    public GameObject DeActivate;

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Undoes the pause set in SolidersActive.Start, which lets the delayed waves run.
        Time.timeScale = 1;
        DeActivate.SetActive(false);
    }
}
