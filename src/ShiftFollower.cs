using UnityEngine;
using DG.Tweening;

public class ShiftFollower : MonoBehaviour
{
    public GameObject Mask; //The Mask gameobject
    public bool FromLeft;
    private RectTransform Component; //This object's component
    public Camera cam;
    
    /// <summary>
    /// Static, so every follower shares the last screen width written.
    /// </summary>
    private static int ScreenW; //Gets the screen width
    private int ScreenH; //Gets the screen height

    // Start is called before the first frame update
    void Start()
    {
        // Slides to 650 past the screen width in half a second; on a 1920-wide screen that is X
        // 2570.
        Component = GetComponent<RectTransform>();

        //Gets our values
        ScreenW = Screen.width;
        ScreenH = Screen.height;
        
        //Moves the object offset from the mask
        Component.DOMoveX(ScreenW + 650, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Has no body, so calling it does nothing.
    /// </summary>
    public static void Move(bool Nexus, RectTransform Obj)
    {
        
    }
}
