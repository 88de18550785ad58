using UnityEngine;

/// <summary>
/// Has no behaviour of its own; both callbacks are empty.
/// </summary>
public class ParticleHandler : MonoBehaviour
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
