using UnityEngine;
using UnityEngine.UI;

public class RadialPercent : MonoBehaviour
{
    /// <summary>
    /// Static and read once in Start, so set it before the label spawns.
    /// </summary>
    public static string percent;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Text>().text = percent;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
