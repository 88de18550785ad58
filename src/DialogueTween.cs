using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Has no behaviour.
/// </summary>
public class DialogueTween : MonoBehaviour {

    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }
}
