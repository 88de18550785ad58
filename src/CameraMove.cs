/*
 * Each frame moves the camera toward the player while keeping the view's horizontal edges between
 * LeftPoint and RightPoint. While PlayerController.TransTime is set, it snaps straight to the
 * player instead of easing. Start pushes the inspector inNexus value into GlobalControl and
 * measures the view width once.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public bool inNexus;
    public GameObject player; //Public variable to store a reference to the player game object


    public float smooth; //How smooth the camera moves into place

    /// <summary>
    /// SmoothDamp's running velocity must persist between frames, so it is kept in a field.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
    private float ScreenW;
    private float ScreenH;

    private float LeftPoint = -4f;
    private float RightPoint = 49f;


    // Use this for initialization
    void Start()
    {
        LoadData();
        // Overrides any inspector value for smooth.
        smooth = 0.25f;
        // With orthographicSize 5 on 1920x1080, ScreenW is about 17.78. The camera centre may then
        // range from -4 + 8.89 = 4.89 to 49 - 8.89 = 40.11.
        ScreenW = GetComponent<Camera>().orthographicSize * 2 * Screen.width / Screen.height;
        ScreenH = GetComponent<Camera>().orthographicSize * 2;
    }

   

    // Update is called once per frame
    void Update () {
        SmoothMovement();
    }


    void SaveData()
    {
        inNexus = GlobalControl.Instance.inNexus;
    }
    void LoadData()
    {
        GlobalControl.Instance.inNexus = inNexus;
    }

    void SmoothMovement()
    {
        Vector3 goal = player.transform.position;


        // Snapping while TransTime is set uses this unclamped goal, even at the map edges.
        goal.z = -1;
        
        if (player.transform.position.x - ScreenW/2 >= LeftPoint && player.transform.position.x + ScreenW/2 <= RightPoint)
        {
            if (!PlayerController.TransTime)
            {

                transform.position = Vector3.SmoothDamp(transform.position, goal, ref velocity, smooth);
            }
            else
            {
                transform.position = goal;
            }
        }
        //At edges
        else
        {
            //If at the left edge of the map
            if (player.transform.position.x - ScreenW/2 < LeftPoint)
            {
                if (!PlayerController.TransTime)
                {
                    transform.position = Vector3.SmoothDamp(
                        transform.position, new Vector3(LeftPoint + ScreenW/2, player.transform.position.y, transform.position.z),
                        ref velocity, smooth);
                }
                else
                {
                    transform.position = goal;
                }
                
            }
            //At R edge
            else
            {
                if (!PlayerController.TransTime)
                {
                    transform.position = Vector3.SmoothDamp(
                        transform.position, new Vector3(RightPoint - ScreenW/2, player.transform.position.y,
                            transform.position.z),
                        ref velocity, smooth);
                }
                else
                {
                    transform.position = goal;
                }
            }

        }
    }

}
