/*
 * A 2D trigger that starts a battle once per area index WhichInfo. On entry it freezes the player,
 * records the world point at the screen centre and sets TransTime. It then defers the scene work
 * to NextFrame. That coroutine waits for the end of the frame, shows the transition object and
 * stores the flag back into GlobalControl. It then hands WhichInfo to BattleLogic, loads
 * BattleSystem additively, picks the music and centres the battle backdrop.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleCollision : MonoBehaviour
{
    private void Start()
    {
        // If Battle from this area has been won previously, then it will not trigger battle.
        HasTriggered[WhichInfo] = GlobalControl.Instance.TriggerValue[WhichInfo];
    }

    private void Update()
    {
    }
    public GameObject TransObj;
    private Vector3 CenterScreen;
    public Camera cam;
    public int WhichInfo;
    public GameObject Chr;
    /// <summary>
    /// Three slots, so WhichInfo must be 0 to 2.
    /// </summary>
    private bool[] HasTriggered = new bool[3];

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The flag is set before the deferred coroutine runs, so repeat trigger entries in the
        // meantime don't start a second battle.
        if (!HasTriggered[WhichInfo] == true)
        {
            HasTriggered[WhichInfo] = true;
            PlayerController.speed = 0;
            Chr.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            CenterScreen = cam.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 1));
            PlayerController.TransTime = true;
            StartCoroutine("NextFrame");
        }
    }
    IEnumerator NextFrame()
    {
        yield return new WaitForEndOfFrame();
        TransObj.SetActive(true);
        HasTriggered[WhichInfo] = true;
        GlobalControl.Instance.TriggerValue[WhichInfo] = HasTriggered[WhichInfo];
        DontDestroyOnLoad(Chr);
        BattleLogic.WhichInfo = WhichInfo;
        SceneManager.LoadSceneAsync("BattleSystem", LoadSceneMode.Additive);
        // Index 2 gets the boss theme; every other index gets the normal battle theme.
        if (WhichInfo != 2)
        {
            GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().clip = GlobalControl.Instance.BattleTheme;
            GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().clip = GlobalControl.Instance.BossTheme;
            GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().Play();
        }
        BattleLogic.Logic.Background.transform.position = CenterScreen;
        BattleLogic.Logic.Foreground.transform.position = CenterScreen;
    }
}
