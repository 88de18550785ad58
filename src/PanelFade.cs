using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PanelFade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Waits half a second, then fades the image out over two seconds.
        GetComponent<Image>().DOFade(0f, 2f).SetDelay(0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
