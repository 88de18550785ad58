using UnityEngine;
using DG.Tweening;

/// <summary>
/// Opens a full-screen mask from the centre: it starts at zero width and scales out to the camera's
/// visible width.
/// </summary>
public class MaskScalar : MonoBehaviour
{
    public Camera cam;
    public Transform Object;

    private float width;
    private float height;

    // Start is called before the first frame update
    void Start()
    {
        Object = GetComponent<Transform>();
        Vector3 WorldPosition = cam.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, 1.0f));

        // Orthographic view width is 2 × size × aspect; size 5 at 1920×1080 gives about 17.8
        // units.
        width = cam.orthographicSize * 2f * Screen.width / Screen.height;
        height = cam.orthographicSize * 2f;

        transform.position = WorldPosition;
        // Zero X scale lets the tween below open the mask sideways after a 0.75 second delay.
        transform.localScale = new Vector3(0, height, 1);
        Object.DOScaleX(width, 0.5f).SetDelay(0.75f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
