using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour of its own; both callbacks are empty.
/// </summary>
public class SimpleFade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
