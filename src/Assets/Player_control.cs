/*
 * Drives one player from either touch input or the AI_player component on the same object. Update
 * gathers move, kick and jump values, checks ground contact, snaps the shadow to the ground,
 * pushes the ball when close and turns the character toward it. FixedUpdate then applies movement
 * and jump forces, using the grounded flag that Update computed. For a human player, Start removes
 * the AI component and builds stats from saved upgrades; an AI player's stats come from AI_player.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

public class Player_control : MonoBehaviour {

	public Command PlayerCommand;

	public float 		speed_move;			//Скорость перемещений игрока
	public float 		power_jump;			//Сила прыжка игрока
	public float 		max_speed_move_player;
	public float 		strike;				//Сила удара игрока

	private float 				distance_player_ball;					//Расстояние между игроком и мячем

	private float 				player_move;
	private float				player_kick;
	private float				player_jump;
	[HideInInspector]
	public 	bool 		kick;
	[HideInInspector]
	public 	bool 		groundet;
	public	bool 		AI_player;

	public 	Transform 	ball;			//Мяч
	public 	Transform 	ground_end;
	public	Transform	shadoow_player;
	public 	Transform	Character_anim;
	public	SpriteRenderer Head;
	public	SpriteRenderer Body;
	public	SpriteRenderer LeftHand;
	public	SpriteRenderer RightHand;
	public	SpriteRenderer LeftShoes;
	public	SpriteRenderer RightShoes;

	[HideInInspector]
	public 	Rigidbody2D rigid_ball;	//Физическое тело мяча
	[HideInInspector]
	public 	Rigidbody2D my_rigid;	//Физическое тело игрока

	private Transform 		my_transform;		//Трансам игрока
	private SpriteRenderer	my_renderer;		//Рендерер игрока
	private	UI_element		UI_element_scr;
	private Animator		my_anim;

	[HideInInspector]
	public	AI_player		AI_player_scr;

	public enum Command {															//Направление игрока
		Left, //Влево
		Right //Вправо
	};

	void Start () {

		UI_element_scr 	= Camera.main.GetComponent<UI_element>();
		my_rigid 		= GetComponent<Rigidbody2D>();
		my_transform 	= GetComponent<Transform>();
		my_renderer 	= GetComponent<SpriteRenderer>();
		my_anim			= Character_anim.GetComponent<Animator>();
		AI_player_scr 	= GetComponent<AI_player>();

		// Base values plus saved upgrade amounts, so a stored "strike" of 40 gives 640.
		if (!AI_player){
			Destroy (AI_player_scr);
			strike = 600 + PlayerPrefs.GetFloat("strike");
			max_speed_move_player 	= 5 + PlayerPrefs.GetFloat("speed");
			power_jump 	= 1000 + PlayerPrefs.GetFloat("jump");
		}

		rigid_ball 		= ball.GetComponent<Rigidbody2D>();	//Получаем компонет Rigidbody2D у мяча

	}

	void Update () {

		if (!AI_player){
			// Right minus left, so equal inputs give zero.
			player_move = UI_element_scr.Input_Right - UI_element_scr.Input_Left;
			player_kick	= UI_element_scr.Input_Kick;
			player_jump	= UI_element_scr.Input_Jump;
		}else{
			player_move = AI_player_scr.player_move_AI;
			player_kick	= AI_player_scr.player_kick_AI;
			player_jump	= AI_player_scr.player_jump_AI;			
		}

		// Grounded when the line from the player to ground_end touches the ground layer.
		groundet = Physics2D.Linecast(transform.position, ground_end.position, 1 << LayerMask.NameToLayer("ground"));

		// The shadow keeps its x and takes the hit's y; with no ground within 10 units it stays
		// where it is.
		RaycastHit2D ground= Physics2D.Raycast (my_transform.position, Vector2.down, 10, 1 << LayerMask.NameToLayer("ground"));

		if (ground){
			shadoow_player.transform.position = new Vector2 (
				shadoow_player.position.x, ground.point.y);
		}

		if (ball != null){
		
			distance_player_ball = Vector2.Distance( my_transform.position, ball.position ); //Высчитываем расстояние между игроком и мячем
			my_anim.SetInteger ("kick", (int)player_kick);
		
			if (distance_player_ball < 1.5f) {        						//Если он меньше

				// This branch is not gated by kick, so it repeats every frame the input stays at 1
				// within 1.5 units. Command Left sends the ball toward +x and Right toward -x,
				// each with 225 up plus strike sideways.
				if (player_kick == 1) {                                 //Игрок ударил по мячу

					rigid_ball.Sleep();                                 //Выключаем физическое тело мяча, которое контролируется физической системой движка

					if (PlayerCommand == Command.Left) {

						rigid_ball.AddForce(Vector2.up*225);
						rigid_ball.AddForce(Vector2.right*strike);//Добавляем к суммарной силе, дейстующий на macc, силу Strike по горизонтали
				
					}

					if (PlayerCommand == Command.Right) {

						rigid_ball.AddForce(Vector2.up*225);
						rigid_ball.AddForce(Vector2.right*-strike);//Добавляем к суммарной силе, дейстующий на macc, силу Strike по горизонтали

					}

					// kick_off holds kick true for 0.15 s, which blocks the close-range push
					// below.
					ball.GetComponent<ball>().kick = true;
					StartCoroutine (kick_off (0.15f));

				} else if (kick == false & distance_player_ball < 0.85f) {             //А если игрок не ударил по мячу и стоит очень близко

					// Within 0.85 and without a kick, the ball gets a push of 75 toward the team's
					// direction and 400 up, and an airborne player's body is put to sleep;
					// kick_off(0.1) stops this from repeating every frame.
					rigid_ball.Sleep();                                     //Выключаем физическое тело мяча, которое контролируется физической системой движка

					if (PlayerCommand == Command.Left) {

						rigid_ball.AddForce(Vector2.right * 75);
						rigid_ball.AddForce(Vector2.up * 400);

					}

					if (PlayerCommand == Command.Right) {

						rigid_ball.AddForce(Vector2.right * -75);
						rigid_ball.AddForce(Vector2.up * 400);

					}

					if (groundet == false) {

						my_rigid.Sleep ();

					}

					StartCoroutine (kick_off (0.1f));
					
				}
			}

			// When right of the ball, the character faces left and move is negated, so the
			// animator's move is relative to facing: walking left at -1 sends 1. Airborne always
			// sends 0.
			if (my_transform.position.x > ball.position.x) {

				Character_anim.rotation =  Quaternion.Euler(0f, -180f, 0f);

				if (groundet){my_anim.SetInteger ("move", -(int)player_move);}
				else {my_anim.SetInteger ("move", 0);}
				
			} else {

				Character_anim.rotation = Quaternion.Euler(0f, 0f, 0f);

				if (groundet){my_anim.SetInteger ("move", (int)player_move);}
				else {my_anim.SetInteger ("move", 0);}

			}
		
		}
	}

	IEnumerator kick_off (float timer_kick){
	
		kick = true;
		
		yield return new WaitForSeconds (timer_kick);
		
		kick = false;
	
	}
	
	void FixedUpdate () {

		Movement();

		// A jump needs the input at 1 and the ground contact computed in Update; the body sleeps
		// before the upward power_jump force is added.
		if (player_jump == 1 & groundet == true) {
			
			my_anim.Play ("Jump");

			my_rigid.Sleep ();
			my_rigid.AddForce(Vector2.up*power_jump);

		}

	}

	void Movement ()                                               //Подпрограмма-метод Movement
	{

		// Force is added only while horizontal speed is under the cap, so max_speed_move_player
		// limits acceleration rather than clamping velocity.
		if (Mathf.Abs (my_rigid.velocity.x) < max_speed_move_player) {
		
			my_rigid.AddForce(Vector2.right*speed_move*player_move);
		
		}

		// An extra 25 of downward force applies while airborne.
		if (groundet == false) {

			my_rigid.AddForce(Vector2.down * 25);

					}

	}

}
