using UnityEngine;

public class SetOrder : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Canvas>().sortingLayerName = "Player";
        // An order of -1 draws this canvas below Player-layer items at order 0.
        GetComponent<Canvas>().sortingOrder = -1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
