using UnityEngine;

public class SendToClass : MonoBehaviour
{
    private GameObject ParticleObj;
    private ParticleSystem ParticleComponent;

    /// <summary>
    /// Caches this object and its particle system at load.
    /// </summary>
    void Awake()
    {
        ParticleObj = gameObject;
        ParticleComponent = GetComponent<ParticleSystem>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
