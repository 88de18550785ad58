/*
 * Animates this object once at start: a 0.25 s slide to local X = Xshift and a 0.5 s move to world
 * Z = 0 run alongside a one-second rotation sequence.
 */
using UnityEngine;
using DG.Tweening;

public class CommandTweening : MonoBehaviour {
    public float Xshift;
    private Sequence AnimSeq;


    void Start() {
        transform.DOLocalMoveX(Xshift, 0.25f);
        AnimSeq = DOTween.Sequence();
        AnimSeq.Append(transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f, RotateMode.FastBeyond360));
        AnimSeq.Append(transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f, RotateMode.FastBeyond360));
        transform.DOMoveZ(0f, 0.5f);
    }

    // Update is called once per frame
    void Update () {

	}
}
