/*
 * When GlobalControl.Instance.inNexus is set, mirrors this object horizontally, moves it two units
 * left, puts it at z 1 and clears the shared flip flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GUIflip : MonoBehaviour {

    public static bool flip = false;
	// Use this for initialization
	void Start ()
    {

        if (GlobalControl.Instance.inNexus == true)
        {
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            transform.position = new Vector3(transform.position.x - 2, transform.position.y, 1);
            flip = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
