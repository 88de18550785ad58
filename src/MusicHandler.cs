using UnityEngine;

public class MusicHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Switches the shared music source back to the main theme whenever this scene starts.
        GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().clip = GlobalControl.Instance.MainTheme;
        GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
