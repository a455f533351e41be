/*
 * Handles the ball's feedback and scoring. When another script sets kick, it plays a shot effect
 * and sound. It also scales its trail with speed, adds downward force above y = 2, keeps a shadow
 * on the ground below, and adds a goal to UI_element.goal_command on gate contact.
 */
using UnityEngine;

public class ball : MonoBehaviour
{
    public GameObject kick_ball;
    public GameObject shadow_ball;
    [HideInInspector]
    public bool kick;
    private Rigidbody2D my_rigid;
    private TrailRenderer my_trail;
    public AudioClip clip_Bounce;
    public AudioClip clip_Shot;
    private AudioSource my_audio;
    private Transform my_transform;
    public Sprite[] sprite_ball;

    void Start()
    {
        my_rigid = GetComponent<Rigidbody2D>();
        my_trail = GetComponent<TrailRenderer>();
        my_audio = GetComponent<AudioSource>();
        my_transform = transform;
        kick = false;
        // Unparented so the effect and shadow keep their own positions instead of following the
        // ball.
        kick_ball.transform.parent = null;
        shadow_ball.transform.parent = null;
        GetComponent<SpriteRenderer>().sprite = sprite_ball[PlayerPrefs.GetInt("select_ball")];
    }

    void Update()
    {
        // A speed of 15 gives a 0.5-second trail.
        my_trail.time = my_rigid.velocity.magnitude / 30f;
        if (kick)
        {
            kick_ball.gameObject.SetActive(false);
            kick_ball.transform.position = transform.position;
            my_audio.clip = clip_Shot;
            my_audio.Play();
            kick_ball.gameObject.SetActive(true);
            kick = false;
        }
        if(my_transform.position.y > 2)
        {
            my_rigid.AddForce(Vector2.down * 5);
        }
        // The shadow goes to the first ground hit within 10 units below; with no hit it stays
        // where it was.
        RaycastHit2D hit = Physics2D.Raycast(my_transform.position, Vector2.down, 10, (1 << LayerMask.NameToLayer("ground")));
        if (hit)
        {
            shadow_ball.transform.position = new Vector2(my_transform.position.x, hit.point.y);
        }

       
    }

    void OnCollisionEnter2D(Collision2D col) {
        my_audio.clip = clip_Bounce;
        my_audio.Play();

        if (col.transform.tag == "gate")
        {
            // Each new gate contact adds one goal. The ball's side picks the index: positive x
            // scores index 1 and negative x scores index 0, while exactly 0 scores nothing.
            if (my_transform.position.x > 0)
            {
                UI_element.goal_command[1] += 1;
            }
            if (my_transform.position.x < 0)
            {
                UI_element.goal_command[0] += 1;
            }
        }
    }
}
