using UnityEngine;
using DG.Tweening;

public class SpecialCommandTweening : MonoBehaviour
{
    private float CurX;
    private float CurY;

    // Start is called before the first frame update
    void Start()
    {
        CurX = transform.position.x;
        CurY = transform.position.y;
        
        // Uses the starting world X as a local target; the two match only when the parent adds no
        // offset or scale.
        transform.DOLocalMoveX(CurX, 0.25f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
