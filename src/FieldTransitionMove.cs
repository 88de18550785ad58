/*
 * Plays a screen-wipe intro with DOTween and then hands control to the battle. Start pushes this
 * rect one screen width off to the side chosen by FromLeft. It then queues a slide to the centre,
 * a quarter turn and a slide to the opposite edge. Update polls the sequence each frame. Once the
 * sequence has stopped, it hides Mask, deactivates every object in all and sets
 * BattleLogic.Logic.isReady.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FieldTransitionMove : MonoBehaviour
{
    public GameObject[] all = new GameObject[5];
    int ScreenW, ScreenH;
    RectTransform Component;
    public GameObject Mask;
    public bool FromLeft;
    Sequence FullSeq;
    public Camera cam;
    void Start()
    {
        Component = GetComponent<RectTransform>();
        ScreenW = Screen.width;
        ScreenH = Screen.height;
        FullSeq = DOTween.Sequence();
        if (FromLeft)
        {
            MoveAlongX(Component, ScreenW);
        }
        else if (!FromLeft)
        {
            MoveAlongX(Component, -ScreenW);
        }
        // With a 1920-pixel screen this moves x to 960. The three steps run one after another,
        // about 1.25 seconds in total.
        FullSeq.Append(Component.DOMoveX(ScreenW / 2, 0.5f));
        FullSeq.Append(Component.DORotate(new Vector3(0, 0, -90), 0.25f));
        // Mask turns on straight away, not after the rotation, because this call is not part of
        // the sequence.
        Mask.SetActive(true);
        if (FromLeft)
        {
            FullSeq.Append(Component.DOMoveX(0, 0.5f));
        }
        else if (!FromLeft)
        {
            FullSeq.Append(Component.DOMoveX(ScreenW, 0.5f));
        }
    }
    void Update()
    {
        // This is true on every frame after the sequence finishes, so the cleanup and the ready
        // flag repeat each frame.
        if (!FullSeq.IsPlaying())
        {
            Mask.SetActive(false);
            DisableAll();
            BattleLogic.Logic.isReady = true;
        }
    }
    /// <summary>
    /// Both offsets end up as -value, so the rect keeps its width and shifts left by value. For
    /// example, ScreenW 1920 gives offsetMin.x and offsetMax.x of -1920.
    /// </summary>
    void MoveAlongX(RectTransform rt, int value)
    {
        SetLeft(rt, -value);
        SetRight(rt, value);
    }
    void SetLeft(RectTransform rt, int val)
    {
        rt.offsetMin = new Vector2(val, rt.offsetMin.y);
    }
    void SetRight(RectTransform rt, int val)
    {
        rt.offsetMax = new Vector2(-val, rt.offsetMax.y);
    }
    void DisableAll()
    {
        // Every element must be assigned, or SetActive throws.
        for (int c = 0; c < all.Length; c++)
        {
            all[c].SetActive(false);
        }
    }
}
