using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering.PostProcessing;
using BattleLogicEnums;
using DG.Tweening;

/// <summary>
/// Moves the player, flips between worlds on Shift, and keeps GlobalControl's world and position
/// current.
/// </summary>
public class PlayerController : MonoBehaviour 
{
    public bool inNexus;
    public static int speed;
    public static bool TransTime;
    public float cellsize;
    private float Yadjust;

    private Rigidbody2D body;
    private BoxCollider2D collision;
    private BoxCollider PlaneCollision;
    private Vector2 MoveValue;

    public PostProcessVolume BWfilter;

    private SpriteRenderer img;
    private Animator run;

    private float BattleCountdown;

    public GameObject MaskObj;
    public GameObject TransObj;
    public Image DialogueBox;
    public GameObject BattleBkg;
    public GameObject BattleFkg;
    private Vector3 CenterScreen; 

    public Camera cam;
    public Camera ColorCam;
    public GameObject ThisObj;
    private Transform placement;

    private float Xvalue;

    // Use this for initialization
    void Start () 
	{
        // Runs before components are fetched; it touches only GlobalControl.
        LoadData();

        //Move Controller
        body = GetComponent<Rigidbody2D>();

        //boxcollider
        img = GetComponent<SpriteRenderer>();
        collision = GetComponent<BoxCollider2D>();
        PlaneCollision = GetComponentInChildren<BoxCollider>();

        //animator
        run = GetComponent<Animator>();

        cellsize = 1f;

        //prepare battle
        BattleCountdown = 5f;

        // Static, so every script shares it; a value of zero also stops the run animation.
        speed = 300;
        
        // While true, FixedUpdate keeps the last horizontal input instead of reading a new one.
        TransTime = false;

        //Spawn position, shifts the player object to the saved position
        if(GlobalControl.Instance.CorPosition != null)
        {
            ThisObj.transform.position = GlobalControl.Instance.CorPosition.position;
        }
        
        DialogueBox.rectTransform.position = new Vector3(DialogueBox.transform.position.x, -1.0f, 0);
    }
	
	// Update is called once per frame
	void Update () 
	{
        SaveData();

        placement = ThisObj.transform;
        GlobalControl.Instance.CorPosition = placement;

        //inputs for flipping universe
        if (Input.GetKeyDown (KeyCode.LeftShift) || Input.GetKeyDown (KeyCode.RightShift))
		{
            Vector2 vect = new Vector2(transform.position.x, transform.position.y);
            // Negating the offset keeps the collider on the same side of the sprite after the
            // vertical flip.
            collision.offset = collision.offset * -1;

            // Entering the other world moves the body 2 units down; leaving moves it 2 units up.
            if(!inNexus)
			{
                vect.y -= 2;
			}

            else
			{
                vect.y += 2;
			}
                

            body.position = vect;
            // Negated gravity makes the body fall the other way in the other world.
            body.gravityScale = -body.gravityScale;

            img.flipY = !img.flipY;
            inNexus = !inNexus;
            // Saved again so GlobalControl sees the new world in this frame.
            SaveData();
        }    

        // Key events are read here, once a frame, since a frame may run no FixedUpdate.
        //animator go left or go right
        if(Input.GetKeyDown(KeyCode.RightArrow))
		{
            img.flipX = false;
            run.SetBool("GoLeft", false);
            run.SetBool("isMoving", true);
        }

        if(Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || speed == 0)
		{
            run.SetBool("isMoving", false);
        }
        
        if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
            img.flipX = true;
            run.SetBool("GoLeft", true);
            run.SetBool("isMoving", true);
        }
    }

	//For the movement settings of the player controller
	private void FixedUpdate()
	{
        // During a transition the held input keeps the player moving at that rate.
        if(!TransTime)
        {
            Xvalue = Input.GetAxis("Horizontal");
        }
        
        MoveValue = new Vector2 (Xvalue, 0);
        // Time.deltaTime here is the fixed step; at 0.02 s, speed 300 and full input this gives 6
        // units per second.
        body.velocity = MoveValue * (speed * Time.deltaTime);
    }

    //Save data
    private void SaveData()
    {
        //Passes the movementintegers to the Global Control Instance script
        GlobalControl.Instance.inNexus = inNexus;
        // Stores a reference to the Transform, not a copy of its position.
        GlobalControl.Instance.CorPosition = transform;
    }

    //Load Data
    private void LoadData()
    {
        //Passes the movement integers to the Global Control Instance script
        GlobalControl.Instance.inNexus = inNexus;

        //Make sure input character's HP is always maxed
        if(GlobalControl.Instance.Dummy.HP <= 0)
		{
            GlobalControl.Instance.Dummy.HP = GlobalControl.Instance.Dummy.MaxHP;
        }
    }

    /// <summary>
    /// Moves both battle layers to CenterScreen one frame later.
    /// </summary>
    IEnumerator NextFrame()
    {
        yield return null;
        BattleLogic.Logic.Background.transform.position = CenterScreen;
        BattleLogic.Logic.Foreground.transform.position = CenterScreen;
    }
}
