using UnityEngine;

public class AlignmentResolve : MonoBehaviour
{
    private bool oldflip;
    private bool flip;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Realigns only when the flip state changes; the state is read after this check, so the
        // change shows one frame later.
        if (oldflip != flip)
        {
            if (GlobalControl.Instance.inNexus == true && flip == true)// used for Nexus
            {
                GetComponent<UnityEngine.UI.Text>().alignment = TextAnchor.MiddleLeft;
                oldflip = flip;
            }
            if (GlobalControl.Instance.inNexus == false && flip == false) // used for Dungeons
            {
                GetComponent<UnityEngine.UI.Text>().alignment = TextAnchor.MiddleRight;
                oldflip = flip;
            }
        }

        // Flip follows inNexus, so Nexus text aligns left and dungeon text aligns right.
        if (GlobalControl.Instance.inNexus == true)
        {
            flip = true;
        }
        else
        {
            flip = false;
        }
    }
}
