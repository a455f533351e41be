/*
 * Runs one match between a left player and a right player flagged as AI. Start reads saved
 * settings from PlayerPrefs, spawns both players from one prefab and dresses them with sprites
 * indexed by team. Update then drives a 3-second countdown, a 90-second clock, score changes and
 * the final whistle. Goals arrive through the static goal_command array, which the ball
 * increments; Update spots a change against goal_command_temp, resets ball and players, and starts
 * the goal coroutine to show a message and rearm the countdown. At full time add_money saves
 * rewards and cup or elimination progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_element : MonoBehaviour
{
	/// <summary>
	/// Written by ball.OnCollisionEnter2D. Index 1 counts hits on the gate at positive x and is
	/// shown as the left team's score; index 0 counts the negative-x gate and is shown as the right
	/// team's. Being static, it keeps its values across scene reloads, which is why Start zeroes
	/// it.
	/// </summary>
	public static int[] goal_command = new int[2];
	/// <summary>
	/// Scores Update has already handled; a difference from goal_command means a new goal.
	/// </summary>
	private int[] goal_command_temp = new int[2];
	/// <summary>
	/// Seconds left before an idle left player is put back at its spawn; any left or right input
	/// resets it to 10.
	/// </summary>
	private float timer_resp;
	/// <summary>
	/// While above zero, ball and players are kinematic and the match clock stands still.
	/// </summary>
	private float  time_to_start;
	/// <summary>
	/// Elapsed match seconds; regular time ends at 90 unless Extra_time is set.
	/// </summary>
	private float time_match;

	public CommandFlag CommandLeft;
	public CommandFlag CommandRight;
	/// <summary>
	/// Selects the branch in add_money: 0, 1 or 2. The restart button shows only when it is 0 or
	/// less.
	/// </summary>
	private int mode_game;
    public Sprite[] sprite_flag;

	/// <summary>
	/// Only Left and Right are read in this class, by the idle check.
	/// </summary>
	[HideInInspector]
	public float Input_Left;
	[HideInInspector]
	public float Input_Right;
	[HideInInspector]
	public float Input_Jump;
	[HideInInspector]
	public float Input_Kick;

    private int no_ads;
    /// <summary>
    /// Lets the full-time block run once; goal(1) and goal(2) clear it again.
    /// </summary>
    private bool finish;
    private bool paused;
    private bool start_match;
    /// <summary>
    /// Set by goal(2) after a draw, so the clock keeps running past 90; the next goal clears it and
    /// the match ends on the following frame.
    /// </summary>
    private bool Extra_time;
    /// <summary>
    /// Once set, the restart and menu buttons no longer toggle pause.
    /// </summary>
    private bool end_match;
	public PlayerSprite player_sprite;
	public GameObject pref_player;
	public GameObject panel_paused;
    public GameObject panel_finish;
    public GameObject ball;
    public GameObject spawn_ball_start;
    public GameObject spawn_ball_left;
    public GameObject spawn_ball_right;
	public GameObject spawn_player_right;
	public GameObject spawn_player_left;
	public GameObject Panel_control;
    public GameObject top_panel;
    public GameObject button_restart_match;
    public GameObject music_game;
	/// <summary>
	/// Index 0 is the left player, index 1 the right one with AI_player set.
	/// </summary>
	private Player_control[] player_control_scr;
    public UnityEngine.UI.Image flag_command_left;
    public UnityEngine.UI.Image flag_command_right;
    public UnityEngine.UI.Image finish_flag_left;
    public UnityEngine.UI.Image finish_flag_right;
    public UnityEngine.UI.Text text_score_command_left;
    public UnityEngine.UI.Text text_score_command_right;
    public UnityEngine.UI.Text text_time_match;
    public UnityEngine.UI.Text text_time_to_start;
    public UnityEngine.UI.Text text_finish_score;
    public UnityEngine.UI.Text text_info_finish;
    public UnityEngine.UI.Text text_paused;
    public UnityEngine.UI.Text[] text_finish_info;
    public UnityEngine.UI.Text[] text_finish_add;

	/// <summary>
	/// Each VirtualJoystick fills its slot in its own Start; button_player_control reads all four
	/// every frame outside the Windows editor.
	/// </summary>
	[HideInInspector]
	public VirtualJoystick Joystick_Left;
	[HideInInspector]
	public VirtualJoystick Joystick_Right;
	[HideInInspector]
	public VirtualJoystick Joystick_Jump;
	[HideInInspector]
	public VirtualJoystick Joystick_Kick;
    public AudioClip FinalWhistleSnd;
    public AudioClip Goal1Snd;
    public AudioClip Goal2Snd;
    public AudioClip ClickSnd;
    public AudioClip WhistleSnd;
	private Rigidbody2D rigid_ball;
    public AudioSource my_audio;

    /// <summary>
    /// Its integer value indexes sprite_flag and every PlayerSprite array, so those arrays must
    /// follow this order.
    /// </summary>
    public enum CommandFlag
    {
        Brazil,
        England,
        Germany,
        Italy,
        Japan,
        Netherlands,
        Portugal,
        Sapin,
        USA,
        Ukraine,
        Russia,
        Canada,
    }

    void Start()
	{
        // A saved 0, which is also GetInt's result for a missing key, means ads are on. The banner
        // is loaded hidden and appears only while paused.
        no_ads = PlayerPrefs.GetInt("no_ads");
        if (no_ads == 0)
        {
            AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter);
            AdmobAd.Instance().LoadInterstitialAd(false);
            AdmobAd.Instance().HideBannerAd();
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // A saved 0 turns music on.
        music_game.SetActive(PlayerPrefs.GetInt("music_game") == 0 ? true : false);
        // Both saved values are cast without a range check, so an out-of-range value fails at the
        // sprite lookups below.
        CommandLeft = (CommandFlag)PlayerPrefs.GetInt("id_player");
        CommandRight = (CommandFlag)PlayerPrefs.GetInt("CommandRight");
		mode_game = PlayerPrefs.GetInt("mode_game");
        button_restart_match.SetActive(mode_game > 0 ? false : true);
		flag_command_left.sprite = sprite_flag[(int)CommandLeft];
		flag_command_right.sprite = sprite_flag[(int)CommandRight];
		player_control_scr = new Player_control[2];
		rigid_ball = ball.GetComponent<Rigidbody2D>();
        text_paused.text = Localization.text_match[0];
		ball.transform.position = spawn_ball_start.transform.position;
		// Both players use the same prefab; only the index, PlayerCommand and the team index into
		// the sprite arrays tell them apart.
		GameObject g_player = Instantiate(pref_player, spawn_player_left.transform.position, Quaternion.identity) as GameObject;
        player_control_scr[0] = g_player.GetComponent<Player_control>();
		player_control_scr[0].ball = ball.transform;
		player_control_scr[0].PlayerCommand = Player_control.Command.Left;
		player_control_scr[0].Head.sprite = player_sprite.Head[(int)CommandLeft];
		player_control_scr[0].Body.sprite = player_sprite.Body[(int)CommandLeft];
		player_control_scr[0].LeftHand.sprite = player_sprite.LeftHand[(int)CommandLeft];
		player_control_scr[0].RightHand.sprite = player_sprite.RightHand[(int)CommandLeft];
		player_control_scr[0].LeftShoes.sprite = player_sprite.LeftShoes[(int)CommandLeft];
		player_control_scr[0].RightShoes.sprite = player_sprite.RightShoes[(int)CommandLeft];
		GameObject g_enemy = Instantiate(pref_player, spawn_player_right.transform.position, Quaternion.identity) as GameObject;
        player_control_scr[1] = g_enemy.GetComponent<Player_control>();
		player_control_scr[1].ball = ball.transform;
		player_control_scr[1].PlayerCommand = Player_control.Command.Right;
		player_control_scr[1].Head.sprite = player_sprite.Head[(int)CommandRight];
		player_control_scr[1].Body.sprite = player_sprite.Body[(int)CommandRight];
		player_control_scr[1].LeftHand.sprite = player_sprite.LeftHand[(int)CommandRight];
		player_control_scr[1].RightHand.sprite = player_sprite.RightHand[(int)CommandRight];
		player_control_scr[1].LeftShoes.sprite = player_sprite.LeftShoes[(int)CommandRight];
		player_control_scr[1].RightShoes.sprite = player_sprite.RightShoes[(int)CommandRight];
		player_control_scr[1].AI_player = true;
		time_match = 0;
		// A countdown of 3 makes the first frames run the kick-off countdown branch of Update.
		time_to_start = 3f;
		paused = false;
        finish = false;
        start_match = true;
        Extra_time = false;
        end_match = false;
		timer_resp = 10;
		goal_command[0] = 0;
		goal_command[1] = 0;
		goal_command_temp[0] = 0;
		goal_command_temp[1] = 0;
	}

	void Update ()
	{
		// Banner visibility follows the pause panel each frame.
		if (no_ads == 0)
        {
            if (panel_paused.activeInHierarchy)
            {
                AdmobAd.Instance().ShowBannerAd();
            }
            else
            {
                AdmobAd.Instance().HideBannerAd();
            }
        }
		if (time_to_start <= 0)
		{
			// Regular time is 90 seconds of scaled time, so pausing with timeScale 0 stops the
			// clock.
			if (time_match < 90 || Extra_time)
			{
				time_match = Time.deltaTime + time_match;
				text_time_match.text = "" + Mathf.Round(time_match);
				// With no left or right input for 10 seconds, the left player is moved to its
				// spawn, and it is moved there again every frame until input resumes.
				if (Input_Left == 0 && Input_Right == 0)
				{
					if (timer_resp <= 0)
					{
						player_control_scr[0].gameObject.transform.position = spawn_player_left.transform.position;
					}
					else
					{
						timer_resp = timer_resp - 1 * Time.deltaTime;
					}
				}
				else
				{
					timer_resp = 10f;
				}
			}
			else if (!finish)
			{
				finish = true;
				// The left team won. Saved victories grow by ComplexityAI + 1, so a ComplexityAI
				// of 2 adds 3.
				if (goal_command[0] < goal_command[1])
				{
					text_info_finish.text = Localization.text_match[4];
					int player_victories = PlayerPrefs.GetInt("player_victories");
					player_victories = player_victories + ((int)player_control_scr[1].AI_player_scr.ComplexityAI + 1);
					PlayerPrefs.SetInt("player_victories", player_victories);
				}
				if (goal_command[0] > goal_command[1])
				{
					text_info_finish.text = Localization.text_match[5];
				}
				// A draw starts extra time instead of ending the match.
				if (goal_command[0] == goal_command[1])
				{
					StartCoroutine(goal(2));
				}
				// StartCoroutine runs goal(2) up to its first yield, so after a draw Extra_time is
				// already true here and the match is not closed. In extra time the next goal
				// clears Extra_time, and the following frame reaches the block above again with a
				// winner.
				if (!Extra_time)
				{
					StartCoroutine(goal(1));
					player_control_scr[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
					player_control_scr[1].gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
					finish_flag_left.sprite = sprite_flag[(int)CommandLeft];
					finish_flag_right.sprite = sprite_flag[(int)CommandRight];
					// The left team's score, goal_command[1], comes first.
					text_finish_score.text = goal_command[1] + ":" + goal_command[0];
                    add_money();
					end_match = true;
				}
				sound_play(0);
			}
			// Goal on the negative-x gate: update the right score and reset positions. In extra
			// time the goal only clears Extra_time, so no countdown follows and full time is
			// processed next frame.
			if (goal_command[0] != goal_command_temp[0])
			{
				text_score_command_right.text = "" + goal_command[0];
				goal_command_temp[0] = goal_command[0];
				rigid_ball.Sleep();
				ball.transform.position = spawn_ball_left.transform.position;
				player_control_scr[0].gameObject.transform.position = spawn_player_left.transform.position;
				player_control_scr[1].gameObject.transform.position = spawn_player_right.transform.position;
				if (Extra_time)
				{
					Extra_time = false;
				}
				else
				{
					StartCoroutine(goal(0));
				}
				sound_play(2);
			}
			// Same handling for the positive-x gate, with the ball placed on the right spawn.
			if (goal_command[1] != goal_command_temp[1])
			{
				text_score_command_left.text = "" + goal_command[1];
				goal_command_temp[1] = goal_command[1];
				rigid_ball.Sleep();
				ball.transform.position = spawn_ball_right.transform.position;
				player_control_scr[0].gameObject.transform.position = spawn_player_left.transform.position;
				player_control_scr[1].gameObject.transform.position = spawn_player_right.transform.position;
				if (Extra_time)
				{
					Extra_time = false;
				}
				else
				{
					StartCoroutine(goal(0));
				}
				sound_play(1);
			}
		}
		else
		{
			// The first countdown frame freezes ball and players by making them kinematic.
			if (!text_time_to_start.gameObject.activeInHierarchy)
			{
				text_time_to_start.gameObject.SetActive(true);
				rigid_ball.isKinematic = true;
				player_control_scr[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				player_control_scr[1].gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			}
			// goal() holds start_match false for 1.5 seconds, so its message shows before the
			// count moves. From 3 the text shows rounded values such as 3 and 2, then GO! once the
			// count reaches 1 or less.
			if (start_match)
			{
				time_to_start = time_to_start - 1 * Time.deltaTime;
				if (time_to_start > 1)
				{
					text_time_to_start.text = "" + Mathf.Round(time_to_start);
				}
				else
				{
					text_time_to_start.text = "GO!";
				}
			}
			// The count reached zero this frame: whistle, hide the text and release physics, so
			// the next frame enters the play branch.
			if (time_to_start <= 0)
			{
				sound_play(4);
				text_time_to_start.gameObject.SetActive(false);
				rigid_ball.isKinematic = false;
				player_control_scr[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				player_control_scr[1].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
        // In the Windows editor one horizontal axis feeds both inputs with opposite signs; an axis
        // of 0.5 gives Left -0.5 and Right 0.5. Either value being nonzero counts as input for the
        // idle check.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            button_player_control();
        }
        else
        {
            Input_Left = -Input.GetAxis("Horizontal");
            Input_Right = Input.GetAxis("Horizontal");
            Input_Kick = Input.GetKey(KeyCode.E) ? 1 : 0;
            Input_Jump = Input.GetKey(KeyCode.Space) ? 1 : 0; 
        }
	}

	/// <summary>
	/// Shows a message and sets the countdown back to 3. Id 0 follows a goal, 1 ends the match and
	/// 2 starts extra time. After 1.5 scaled seconds, ids 0 and 2 let the countdown run. Id 1
	/// instead hides the controls and shows the finish panel, and because start_match stays false,
	/// play stays frozen in the countdown branch.
	/// </summary>
	IEnumerator goal(int id)
	{
		start_match = false;
		if (id == 0)
		{
			text_time_to_start.text = Localization.text_match[1];
		}
		if (id == 1)
		{
			text_time_to_start.text = Localization.text_match[2];
			finish = false;
			Extra_time = false;
		}
		if (id == 2)
		{
			Extra_time = true;
			text_time_to_start.text = Localization.text_match[3];
			finish = false;
			ball.transform.position = spawn_ball_start.transform.position;
			player_control_scr[0].gameObject.transform.position = spawn_player_left.transform.position;
			player_control_scr[1].gameObject.transform.position = spawn_player_right.transform.position;
		}
		time_to_start = 3;
		yield return new WaitForSeconds(1.5f);
		if (id == 0 || id == 2)
		{
			start_match = true;
		}
		if (id == 1)
		{
			Panel_control.SetActive(false);
            top_panel.SetActive(false);
			panel_finish.SetActive(true);
			text_time_to_start.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Computes the bonus for the mode, adds goal money, saves the coin total to PlayerPrefs and
    /// fills in the finish panel.
    /// </summary>
    private void add_money()
    {
        int add_money = 0;
     
        // In friendly mode a left win pays ComplexityAI * 250.
        if(mode_game == 0 && goal_command[0] < goal_command[1])
        {
            add_money = (int)player_control_scr[1].AI_player_scr.ComplexityAI * 250;
        }
        if (mode_game == 1)
        {
            PlayerPrefs.SetInt("after_the_game", 1);
            int cup_start = PlayerPrefs.GetInt("cup_start");
            int mode_cup_status_stage = PlayerPrefs.GetInt("mode_cup_status_stage");
            // Cup mode: the saved stage goes up by one each match, win or lose.
            mode_cup_status_stage = mode_cup_status_stage + 1;
            PlayerPrefs.SetInt("mode_cup_status_stage", mode_cup_status_stage);
            // The stage before the increment picks the key prefix: 0 gives 1_8, 1 gives 1_4, 2
            // gives 1_2, and 3 gives final or 3rd_place. Each key ends with the saved cell number
            // of the player or the enemy.
            if (mode_cup_status_stage - 1== 0)
            {       
                PlayerPrefs.SetInt("cup_commatd_score_1_8_"+ PlayerPrefs.GetInt("cell_player"), goal_command[1]);
                PlayerPrefs.SetInt("cup_commatd_score_1_8_" + PlayerPrefs.GetInt("cell_enemy"), goal_command[0]);
            }
            if (mode_cup_status_stage - 1 == 1)
            {
                PlayerPrefs.SetInt("cup_commatd_score_1_4_" + PlayerPrefs.GetInt("cell_player"), goal_command[1]);
                PlayerPrefs.SetInt("cup_commatd_score_1_4_" + PlayerPrefs.GetInt("cell_enemy"), goal_command[0]);
            }
            if (mode_cup_status_stage - 1 == 2)
            {
                PlayerPrefs.SetInt("cup_commatd_score_1_2_" + PlayerPrefs.GetInt("cell_player"), goal_command[1]);
                PlayerPrefs.SetInt("cup_commatd_score_1_2_" + PlayerPrefs.GetInt("cell_enemy"), goal_command[0]);
            }
            if (mode_cup_status_stage - 1 == 3)
            {
                // This flag is written below after the 1_2 match, when the stage becomes 3: 1
                // after a win leads to the final keys, otherwise to third place.
                if (PlayerPrefs.GetInt("mode_cup_status_stage_status_3") == 1)
                {
                    PlayerPrefs.SetInt("cup_commatd_score_final_" + PlayerPrefs.GetInt("cell_player"), goal_command[1]);
                    PlayerPrefs.SetInt("cup_commatd_score_final_" + PlayerPrefs.GetInt("cell_enemy"), goal_command[0]);
                }
                else
                {
                    PlayerPrefs.SetInt("cup_commatd_score_3rd_place_" + PlayerPrefs.GetInt("cell_player"), goal_command[1]);
                    PlayerPrefs.SetInt("cup_commatd_score_3rd_place_" + PlayerPrefs.GetInt("cell_enemy"), goal_command[0]);
                }
            }
            // A win pays cup_start * stage * 50 using the new stage. For example, cup_start 2 with
            // a saved stage of 1 becomes stage 2 and pays 200.
            if (goal_command[0] < goal_command[1])
            {
                add_money = (cup_start * (mode_cup_status_stage * 50));
                PlayerPrefs.SetInt("mode_cup_status_stage_status_" + mode_cup_status_stage, 1);
            }
            else
            {
                PlayerPrefs.SetInt("mode_cup_status_stage_status_" + mode_cup_status_stage, 0);
            }
        }
        if (mode_game == 2)
        {
            // Elimination mode: each win raises the round and pays round * 100, so a third
            // straight win pays 300. A loss or draw resets the round to 0.
            if(goal_command[0] < goal_command[1])
            {
                PlayerPrefs.SetInt("after_the_game", 1);
                int mode_elimination_round = PlayerPrefs.GetInt("mode_elimination_round");
                mode_elimination_round = mode_elimination_round + 1;
                PlayerPrefs.SetInt("mode_elimination_round", mode_elimination_round);
                add_money = (mode_elimination_round * 100);
            }
            else
            {
                PlayerPrefs.SetInt("mode_elimination_round", 0);
                PlayerPrefs.SetInt("after_the_game", 0);
            }
        }
        // The interstitial is shown only after a left win.
        if (no_ads == 0)
        {
            if (goal_command[0] < goal_command[1])
            {
                AdmobAd.Instance().ShowInterstitialAd();
            }
        }
        // Every mode adds 10 coins per left-team goal. A 3:1 friendly win against ComplexityAI 1
        // gives 250 + 30 = 280.
        int money_goal_command = goal_command[1] * 10;
        int pl_money = PlayerPrefs.GetInt("pl_money");
        PlayerPrefs.SetInt("pl_money", pl_money + add_money + money_goal_command);
        text_finish_info[0].text = Localization.text_match[6];
        text_finish_info[1].text = Localization.text_match[7];
        text_finish_info[2].text = Localization.text_match[8];
        text_finish_add[0].text = "" + add_money;
        text_finish_add[1].text = "" + money_goal_command;
        text_finish_add[2].text = "" + (add_money + money_goal_command);
    }

	/// <summary>
	/// Copies each button's 0 or 1 value; all four Joystick slots must have been filled.
	/// </summary>
	public void button_player_control()
	{
        Input_Left = Joystick_Left.button_Input;
        Input_Right = Joystick_Right.button_Input;
        Input_Jump = Joystick_Jump.button_Input;
        Input_Kick = Joystick_Kick.button_Input;
	}

    /// <summary>
    /// Id 0 is the final whistle, 1 is the goal sound for the positive-x gate, 2 for the negative-x
    /// gate, 3 a click and 4 the kick-off whistle. Any other id replays the current clip.
    /// </summary>
    private void sound_play(int id_sound)
    {
        if(id_sound == 0)
        {
            my_audio.clip = FinalWhistleSnd;
        }
        if (id_sound == 1)
        {
            my_audio.clip = Goal1Snd;
        }
        if (id_sound == 2)
        {
            my_audio.clip = Goal2Snd;
        }
        if (id_sound == 3)
        {
            my_audio.clip = ClickSnd;
        }
        if (id_sound == 4)
        {
            my_audio.clip = WhistleSnd;
        }
        my_audio.Play(); 
    }

    /// <summary>
    /// Id 0 toggles pause through Time.timeScale. Ids 1 and 2 request a scene load, and the rest of
    /// this call still runs. Unless the match has ended, they also toggle pause, so leaving from
    /// the pause panel restores timeScale to 1.
    /// </summary>
    public void button_paused(int id_button)
    {
        if(id_button == 0)
        {
            paused = paused == false ? true : false;
            Time.timeScale = paused ? 0 : 1;
            panel_paused.SetActive(paused);
        }
        if (id_button == 1)
        {
            Application.LoadLevel(Application.loadedLevel);
            if (!end_match)
            {
                paused = paused == false ? true : false;
                Time.timeScale = paused ? 0 : 1;
                panel_paused.SetActive(paused);
            }
        }
        if (id_button == 2)
        {
            Application.LoadLevel("menu");
            if (!end_match)
            {
                paused = paused == false ? true : false;
                Time.timeScale = paused ? 0 : 1;
                panel_paused.SetActive(paused);
            }
        }
        sound_play(3);
    }

   
}
