/*
 * Pops a radial HP image up to full scale, fades in its child text and sets the image's fill from
 * a static value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RadialHP : MonoBehaviour
{
    public static float value;
    
    private Sequence seq;
    
    void Start()
    {
        seq = DOTween.Sequence();

        seq.Append(
            GetComponent<Image>().transform.DOScale(Vector3.one, 0.15f)
        ).Append(
            GetComponentInChildren<Text>().DOFade(0.5f, 0.3f)
        );

        GetComponent<Image>().DOFade(1f, 0.1f);
        // Read once here, so later changes to value do not refill this image.
        GetComponent<Image>().fillAmount = value;
    }

    // Update is called once per frame
    void Update()
    {
  
    }
}
