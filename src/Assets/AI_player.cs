/*
 * Computes move, kick and jump commands for a computer-controlled player, and Player_control on
 * the same object reads them in place of touch input. Start picks a difficulty from the saved game
 * mode, writes strike, speed and jump stats into Player_control, and derives reach, cooldown and
 * chase values from that difficulty. Update compares the AI's position with the ball and with its
 * spawn x. It then runs either an engage branch that chases, kicks and jumps, or an idle branch
 * that walks back toward spawn and slowly widens the engage radius.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class AI_player : MonoBehaviour {

	public Complexity 		ComplexityAI;

	[HideInInspector]
	public float			player_move_AI;
	[HideInInspector]
	public float			player_kick_AI;
	[HideInInspector]
	public float			player_jump_AI;

	/// <summary>
	/// Engage allowance: set to 1 whenever the AI is left of its spawn x, drained only while it is
	/// right of the ball, and engaging requires it to be above zero.
	/// </summary>
	private float 			timer_home;
	private float 			timer_attack_add;

	/// <summary>
	/// Horizontal ball distance that triggers engaging; it grows while idle and returns to
	/// dist_attack_AI_temp on each kick.
	/// </summary>
	private float 			dist_attack_AI;
	private float 			dist_attack_AI_temp;
	private float 			timer_attack;
	private float			point_spawn_AI;
	
	private float 			kd_jump;
	private float 			kd_jump_temp;
	
	private float			dist_kick;

	private Transform 		ball;
	private Transform 		my_transform;

	private Rigidbody2D 	my_rigid;
	private Rigidbody2D 	rigid_ball;

	private bool			attack;

	private Player_control 	Player_control_scr;

	public enum Complexity{
		Easy, Normal, Hard
	};

	void Start () {

		Player_control_scr 	= GetComponent<Player_control> ();
		ball 				= Player_control_scr.ball;
		my_transform 		= transform;
		rigid_ball 			= ball.GetComponent <Rigidbody2D> ();
		my_rigid 			= GetComponent <Rigidbody2D> ();

		int mode_game 		= PlayerPrefs.GetInt ("mode_game");

		if (mode_game == 0){

			ComplexityAI 					= (Complexity)PlayerPrefs.GetInt ("complexity_" + mode_game);

			// Mode 0 uses the saved difficulty, so Hard (2) gives strike 670, speed 7.5 and jump
			// 1100.
			Player_control_scr.strike 					= 600 + ((int)ComplexityAI*35);
			Player_control_scr.max_speed_move_player 	= 5f + ((int)ComplexityAI * 1.25f);
			Player_control_scr.power_jump 				= 1000 + ((int)ComplexityAI*50);
		
		}

		if (mode_game == 1){
			
			int stage 					= PlayerPrefs.GetInt ("mode_cup_status_stage");
			
			int temp_mode				= PlayerPrefs.GetInt ("cup_start");

			// Cup start values 0–2 give Easy, 3–5 Normal, and 6 and above Hard; stats scale with
			// stage, so stage 0 gives 620, 5.7 and 1025.
			if (temp_mode < 3){ComplexityAI		= Complexity.Easy;}
			if (temp_mode > 2 & temp_mode < 6){ComplexityAI		= Complexity.Normal;}
			if (temp_mode > 5){ComplexityAI		= Complexity.Hard;}
			
			Player_control_scr.strike 					= 600 + ((stage+1) * 20);
			Player_control_scr.max_speed_move_player 	= 5f + ((stage+1) * 0.7f);
			Player_control_scr.power_jump 				= 1000 + ((stage+1)*25);
			
		}

		if (mode_game == 2){

			int elimination_round 								= PlayerPrefs.GetInt ("mode_elimination_round");

			// Integer division: rounds 0–2 give Easy, 3–5 Normal, and round 6 onward is Hard.
			// Stats grow per round up to round 9, then stay at 700, 8 and 1200.
			if (elimination_round < 6){ComplexityAI = (Complexity)Mathf.Round (elimination_round/3);}
			else {ComplexityAI = Complexity.Hard;}

			if (elimination_round < 10){
				Player_control_scr.strike					= 600 + (elimination_round*7);
				Player_control_scr.max_speed_move_player 	= 5f + (elimination_round*.25f);
				Player_control_scr.power_jump 				= 1000 + (elimination_round*15);
			}else{
				Player_control_scr.strike					= 700;
				Player_control_scr.max_speed_move_player 	= 5 + 3;
				Player_control_scr.power_jump 				= 1000 + 200;		
			}
		
		}

		// For Easy/Normal/Hard: jump cooldown 0.6/0.3/0 s, engage radius 3/4/5, post-kick chase
		// 1/1.5/2 s, and kick reach 1/1.25/1.5.
		kd_jump_temp 			= 0.6f - ((int)ComplexityAI*0.3f);

		dist_attack_AI 			= 3 + ((int)ComplexityAI);
		timer_attack_add 		= ((int)ComplexityAI/2f) + 1;

		dist_kick		 		= 1 + ((int)ComplexityAI*.25f);

		dist_attack_AI_temp 	= dist_attack_AI;

		point_spawn_AI			= my_transform.position.x;

	}

	void Update () {

		if (ball != null){

			float pos_ball_x = ball.transform.position.x;
			float pos_ball_y = ball.transform.position.y;

			float pos_me_x 	 = my_transform.position.x;
			float pos_me_y 	 = my_transform.position.y;

			float dist 		 = Mathf.Abs (my_transform.position.x - ball.position.x);

			if (timer_attack > 0){

				timer_attack 				-= Time.deltaTime;
				attack 						= true;
				if (timer_attack <= 0){attack = false;};

			}

			if (timer_home > 0 & pos_me_x > pos_ball_x){

				// Draining from 1 takes 3 s on Easy and 5 s on Hard.
				timer_home	-= Time.deltaTime/(((int)ComplexityAI)+3);

			}

			if (pos_me_x < point_spawn_AI){

				timer_home = 1;

			}

			if (kd_jump > 0){kd_jump	-= Time.deltaTime;}
			
			// & binds tighter than |, so the AI engages when timer_home is positive and either the
			// ball is in range or the post-kick chase timer is running.
			if (dist < dist_attack_AI & timer_home > 0 | attack & timer_home > 0){

		
				if (pos_me_x < pos_ball_x){
					player_move_AI = 1;
				}else if (rigid_ball.velocity.x > 1 & my_rigid.velocity.y > 1 &
				          	(int)ComplexityAI > 0){
					// Normal and Hard keep moving right when the ball moves right faster than 1
					// and the AI rises faster than 1, instead of turning back left.
					player_move_AI = 1;
				}else{
					player_move_AI = -1;
				}


				// Kicks when the ball is within reach and not higher than reach above the AI; a
				// kick restores the radius and starts the chase timer.
				if (dist <= dist_kick &  pos_me_y + dist_kick >= pos_ball_y){
					player_kick_AI 		= 1;
					dist_attack_AI 		= dist_attack_AI_temp;
					timer_attack 		= timer_attack_add;
				}else{
					player_kick_AI 		= 0;
				}

				if (kd_jump <= 0 & dist < 2){
					// Jumps when the ball is above reach and the AI is right of the ball or right
					// of its spawn; Hard's zero cooldown allows the next jump as soon as this
					// holds again.
					if (pos_me_y + dist_kick < pos_ball_y & pos_me_x > pos_ball_x |
						pos_me_y + dist_kick < pos_ball_y & pos_me_x > point_spawn_AI){
					player_jump_AI 		= 1;
					kd_jump 			= kd_jump_temp;
					}else{
					player_jump_AI 		= 0;
					}
				}else{
					player_jump_AI 		= 0;
				
				}

			}else{

				// The radius widens by 0.2 per second of idling.
				dist_attack_AI += Time.deltaTime/5;

				if (pos_me_x < point_spawn_AI){
					player_move_AI = 1;
					player_kick_AI = 0;
				}else{
					player_move_AI = 0;
					player_kick_AI = 0;
					// At or right of spawn the AI stands still and refills timer_home, so the next
					// frame can engage again.
					timer_home 	   = 1;
				}

				if (kd_jump <= 0){

					// Within 3 units with the cooldown done, a failed condition leaves
					// player_jump_AI at its previous value.
					if (dist < 3){
						if (pos_me_y + dist_kick < pos_ball_y & pos_me_x > pos_ball_x){
							player_jump_AI = 1;
							kd_jump = kd_jump_temp;
						}
					}else{
						player_jump_AI = 0;
					}
				}else{
					player_jump_AI = 0;
				}

			}

		}

	}

}
