/*
 * Mirrors this object horizontally whenever the global Nexus flag changes.
 */
using UnityEngine;
using DG.Tweening;

public class TextFlip : MonoBehaviour
{
    bool oldflip;
    bool flip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // flip follows inNexus one frame behind, and oldflip records the last state applied. When
        // inNexus turns true, flip becomes true at the end of that frame; on the next frame the x
        // scale is negated and oldflip is set to true.
        if(oldflip != flip)
        {
            if(GlobalControl.Instance.inNexus && flip == true)
            {
                gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * -1, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
                oldflip = flip;
            }

            if(!GlobalControl.Instance.inNexus && flip == false)
            {
                gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * -1, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
                oldflip = flip;
            }
        }

        if(GlobalControl.Instance.inNexus)
		{
            flip = true;
        }
        else
		{
            flip = false;
        }
    }
}
