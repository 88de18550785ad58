using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MoveNumbers : MonoBehaviour
{
    private float X;
    private float Y;

    private Sequence AnimSeq;
    
    
    // Start is called before the first frame update
    void Start()
    {
        X = transform.position.x;
        Y = transform.position.y;

        AnimSeq = DOTween.Sequence();

        // Steps run in order: fade the number in, bounce it 20 units, then flatten it to zero
        // height.
        AnimSeq.Append(
            GetComponent<Text>().DOFade(1f, 0.1f)
        ).Append(
            transform.DOPunchPosition(new Vector3(0f, 20, 0f), 0.7f, 10, 1f, false)
        ).Append(
            transform.DOScaleY(0f, 0.1f)
        );
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
