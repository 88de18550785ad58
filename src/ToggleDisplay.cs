/*
 * Shows an image only while current NP equals max NP, and pulses its alpha when the element is not
 * text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ToggleDisplay : MonoBehaviour
{
	public bool isText;
	
    // Start is called before the first frame update
    void Start()
    {
        if(GlobalControl.Instance.curNP.Equals(GlobalControl.Instance.maxNP))
        {
            GetComponent<Image>().enabled = true;
        }

        else
        {
            GetComponent<Image>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(GlobalControl.Instance.curNP.Equals(GlobalControl.Instance.maxNP))
        {
            GetComponent<Image>().enabled = true;
            // This is started from Update, so it is started again on each frame the condition
            // holds.
            if(!isText) StartCoroutine("AlphaFade");
        }

        else
        {
            GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Waits 0.5 s and fades to 0.25 alpha over 0.5 s. It then stops every coroutine on this
    /// component and starts Rewind, which fades back to full alpha.
    /// </summary>
    IEnumerator AlphaFade()
	{
        yield return new WaitForSeconds(0.5f);
        Tween tweencoroutine = GetComponent<Image>().DOFade(0.25f, 0.5f);
        yield return tweencoroutine.WaitForCompletion();

        StopAllCoroutines();

        StartCoroutine("Rewind");
    }

    IEnumerator Rewind()
	{
        Tween tweencoroutine = GetComponent<Image>().DOFade(1f, 0.5f);
        yield return tweencoroutine.WaitForCompletion();
        StopAllCoroutines();
    }
}
