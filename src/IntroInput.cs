using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class IntroInput : MonoBehaviour
{
    public Image Fade;

    Tween tweener;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //if enter is pressed, fade out and change scene
        if(Input.GetKeyDown(KeyCode.Return))
        {
            // Fades the overlay to full opacity over 1 second. Pressing Enter again replaces the
            // tween reference, so the scene change waits for the newest fade.
            tweener = Fade.DOFade(1.0f, 1.0f);
        }
        //exit game
        else if(Input.GetKeyDown(KeyCode.Q))
        {
            Application.Quit();
        }

        //if fade animation is done, change scenes
        if(tweener != null && !tweener.IsPlaying())
        {
            SceneManager.LoadSceneAsync("SampleScene");
            tweener = null;
        }
    }
    
    /// <summary>
    /// Waits 2 seconds of real time, unaffected by Time.timeScale, before switching scenes.
    /// </summary>
    private IEnumerator DelayChange()
    {
        yield return new WaitForSecondsRealtime(2f);
        SceneManager.LoadSceneAsync("SampleScene");
        SceneManager.UnloadSceneAsync("Initialization");
    }
}
