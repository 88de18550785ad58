/*
 * Sizes this object to the orthographic camera view, then each frame keeps it at the camera's x
 * and half a view height above the player.
 */
using UnityEngine;
using DG.Tweening;

public class ShiftMask : MonoBehaviour
{
    public Camera cam;
    public Transform Object;
    public GameObject Player;

    private float width;
    private float height;
    private bool inNexus;

    private float Ypos;

    private Tween Move;

     void Start()
    {
        Object = GetComponent<Transform>();

        inNexus = GlobalControl.Instance.inNexus;

        // Screen centre at depth 1.
        Vector3 CenterScreen = cam.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, 1.0f));

        // Width is the view height times the aspect: size 5 on 1920x1080 gives height 10 and width
        // about 17.78.
        width = cam.orthographicSize * 2f * Screen.width / Screen.height;
        height = cam.orthographicSize * 2f;

        transform.position = new Vector3(CenterScreen.x, CenterScreen.y, 0);
        transform.localScale = new Vector3(width, height, 1);
    }

    void Update()
    {
        // Recomputed each frame so a changed camera size or screen shape is followed.
        width = cam.orthographicSize * 2f * Screen.width / Screen.height;
        height = cam.orthographicSize * 2f;

        Ypos = Player.transform.position.y + height/2;

        Object.transform.position = new Vector3(cam.transform.position.x, Ypos, 0);

    }

    
}
