/*
 * Runs the menu scene: Start restores saved state from PlayerPrefs (language, coins, sound and
 * music switches, chosen team and its upgrades, victories, rating prompt, cup progress) into the
 * SelectPlayer, pred_menu and match_cup components, and Update eases displayed numbers, rebuilds
 * the opponent's look when mode_game_temp differs from mode_game, and walks the two characters.
 * Button handlers swap panels and write choices back to PlayerPrefs, which is the state shared
 * with the match scene through keys such as mode_game, strike, speed, jump, CommandRight,
 * cell_enemy and after_the_game. A cup is built by start_cup(0), reloaded by result_cup, simulated
 * round by round by start_cup(1), and closed by status_stage_status, cup_info_show and
 * button_end_cup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Unity component that owns the menu's panels and characters and reaches into pred_menu_clas,
/// Select_player_class and match_cup_class to fill their UI fields; those three references must be
/// assigned in the Inspector before Start runs, because Start writes into them at once.
/// </summary>
public class menu : MonoBehaviour
{

    /// <summary>
    /// The index of a name here is the value stored under "language_game" and handed to
    /// Localization.change_lang and the language dropdown. Start matches these strings against
    /// Application.systemLanguage.ToString(), so reordering them changes which stored number means
    /// which language.
    /// </summary>
    string[] name_lang = new string[] { "English",
                                        "Russian",
                                        "Italian",
                                        "Portuguese",
                                        "Spanish",
                                        "German",
                                        "Chinese",
                                        "Japanese",
                                        "Indonesian",
                                        "Korean"};

    /// <summary>
    /// Holds parallel sprite arrays (Head, Body, LeftHand, RightHand, LeftShoes, RightShoes)
    /// indexed by team id, the same id that picks a flag child of panel_flag and a slot in the stat
    /// arrays.
    /// </summary>
    public PlayerSprite player_sprite;


    /// <summary>
    /// Six renderers in the fixed order head, body, left hand, right hand, left shoe, right shoe,
    /// as select_flag and Start fill them.
    /// </summary>
    public SpriteRenderer[] Character_1;
    /// <summary>
    /// Opponent renderers in the same six-slot order as Character_1; Update fills them whenever the
    /// opponent is rebuilt.
    /// </summary>
    public SpriteRenderer[] Character_2;

    /// <summary>
    /// Local copy of the "pl_money" key; Update re-reads it every frame, so purchase code must save
    /// the new balance to PlayerPrefs or the next frame overwrites it.
    /// </summary>
    private int pl_money;//монеты

    /// <summary>
    /// Values used by the handlers: 0 duel, 1 cup, 2 elimination; also used as the suffix of the
    /// "complexity_" key in start_match_button.
    /// </summary>
    private int mode_game;//режим игры 0-дуэль, 1-чемпионат, 2-выбывание
    /// <summary>
    /// Mode for which the opponent was last built; Update compares it with mode_game, so writing 99
    /// here forces a rebuild on the next frame even when the mode did not change.
    /// </summary>
    private int mode_game_temp;

    /// <summary>
    /// Walk target read by move_character each frame: 1 walks to points_Character_anim[1], 0 to
    /// points_Character_anim[0], 2 to points_Character_anim[3]; 99 (or any other value) leaves the
    /// character where it stands.
    /// </summary>
    private int pos_Character_anim_1;// позиция персонажа 1 на 0-старте, 1-центре, 2-на пьедестале
    /// <summary>
    /// Opponent walk target for move_character: 1 walks in to points_Character_anim[2], 0 walks
    /// back to pos_character_2_start, 99 stops.
    /// </summary>
    private int pos_Character_anim_2; //позиция персонажа 2 на 0-старте, 1-центре

    private int pos_Character_anim_1_temp;
    private int pos_Character_anim_2_temp;

    //выбывание
    private int mode_elimination_round; //число пройденных уровней

    //чемпионат

    private int cup_start;  // запуск режима чемпионата
    /// <summary>
    /// Place handed to cup_info_show and kept for button_end_cup, which unlocks the next cup only
    /// when it equals 1.
    /// </summary>
    private int n_place_player;  // число куда занял место игрок

    /// <summary>
    /// Team ids shown on the three podium slots; status_stage_status fills them before
    /// cup_info_show reads them after its delay.
    /// </summary>
    private int n_place_player_1; //1-е место
    private int n_place_player_2; //2-е место
    private int n_place_player_3; //з-е место

    /// <summary>
    /// Coins earned for the finished cup, set by cup_info_show and added to the balance in
    /// button_end_cup.
    /// </summary>
    private int add_money_level_cup; //сумма монет за завершение чемпионата


    //рейтинг
    private int game_rate; //игра оценена?
    /// <summary>
    /// Countdown before the rating panel is offered again; Start lowers it by one on each run while
    /// it is positive, and button_rate_game(7) sets it to 10.
    /// </summary>
    private int game_rate_close; // сколько дней до следующего показа , если не оцениваешь

    /// <summary>
    /// Star count chosen in the rating panel, 0 to 5; Update eases Image_stars_fill toward it.
    /// </summary>
    private int id_rate_stars; //оценка игры в зведах
    /// <summary>
    /// Balance currently shown; Update moves it toward pl_money so the coin label counts up or down
    /// instead of jumping.
    /// </summary>
    private float pl_money_temp;
    /// <summary>
    /// Star value currently shown, eased toward id_rate_stars by Update.
    /// </summary>
    private float id_rate_stars_temp;

    //чемпионат конец
    bool active_cup_finish;


    /// <summary>
    /// Opponent's scene position captured in Start before any movement, used as the walk-back
    /// target when pos_Character_anim_2 is 0.
    /// </summary>
    Vector3 pos_character_2_start;

    /// <summary>
    /// Front menu panel with the mode, language, sound and music buttons; most handlers toggle it
    /// against Select_player, top_panel, start_match and match_cup.
    /// </summary>
    public GameObject pred_menu;
    public GameObject Select_player;
    public GameObject start_match;
    public GameObject Character_anim_1;
    public GameObject Character_anim_2;
    public GameObject complexity;
    public GameObject top_panel;
    public GameObject match_cup;  // начало заезда чемпионата
    public GameObject select_cup;  // выбор чемпионата
    public GameObject cup_info; // конец выигранного забега
    public GameObject cup_final; //финал цемпионата - блок с выиграненнами монетами
    public GameObject Match_cup_final; // сцена завершения чемпионата

    public GameObject music_game;

    //рейтинг
    public GameObject panel_game_rate;

    /// <summary>
    /// One icon per difficulty step; every icon whose index is at or below the stored difficulty is
    /// shown.
    /// </summary>
    public GameObject[] image_complexity;
    /// <summary>
    /// Podium anchors: indices 0-2 for places 1-3 and index 3 for any place from 4 on, as
    /// cup_info_show picks them.
    /// </summary>
    public GameObject[] point_pedestal;
    /// <summary>
    /// Walk anchors read by move_character: 0 player start, 1 player match spot, 2 opponent match
    /// spot, 3 player spot beside the cup bracket.
    /// </summary>
    public Transform[] points_Character_anim;

    /// <summary>
    /// Both animators take an integer "move" parameter, 1 while walking and 0 when standing, set by
    /// move_character.
    /// </summary>
    Animator Character_1_Animator;
    Animator Character_2_Animator;

    //стартовый экран

    public Image start_match_flag_left;
    public Image start_match_flag_right;

    /// <summary>
    /// Filled to stars × 0.2, so five stars fill it completely.
    /// </summary>
    public Image Image_stars_fill;// рейтинг заполнить



    //Текст

    public Text text_player_money;
    public Text Text_name_match;
    public Text Text_complexity;
    public Text Text_place;
    public Text Text_rate_game_info;
    public Text Text_button_rate_game;
    public Text Text_return_purchases;

    //локализация
    Localization Localization_scr;


    /// <summary>
    /// Single source for menu click and purchase sounds; menu_audio swaps its clip, so a new sound
    /// cuts off the previous one.
    /// </summary>
    public AudioSource my_audio;

    /// <summary>
    /// Index 0 is played for ordinary clicks, 1 after a successful purchase and 2 when coins are
    /// short.
    /// </summary>
    public AudioClip[] clip_snd;


    /// <summary>
    /// Holds the front menu's labels, sound and music buttons, language dropdown and cup
    /// confirmation panel.
    /// </summary>
    public pred_menu pred_menu_clas;
    /// <summary>
    /// Holds team selection state (stats, upgrades, selected id, flags, ball shop, coin shop) that
    /// this component both fills and reads every frame.
    /// </summary>
    public SelectPlayer Select_player_class;
    /// <summary>
    /// Holds the cup bracket arrays, bracket cell objects, rewards and podium renderers; Start
    /// sizes its arrays before result_cup fills them.
    /// </summary>
    public match_cup match_cup_class;

    //меню игры/////////////////////////////////////////////////
    void Start()
    {
        // Start runs once when the menu scene loads and must finish its setup before Update reads
        // Select_player_class arrays. The banner is requested unless "no_ads" is 1; a missing key
        // reads as 0, so new installs get the banner.
        if (PlayerPrefs.GetInt("no_ads") == 0)
        {
            AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.TopCenter);
        }

        //загрузка языка
        if (PlayerPrefs.GetInt("first_start_game") == 0)//первый запуск
        {
            // Only on the first launch ("first_start_game" missing, read as 0) the system language
            // name is looked up in name_lang; the first match is saved and the loop stops. With no
            // match nothing is saved and "language_game" later reads as 0, the first entry.
            for (int i = 0; i < name_lang.Length; i++)
            {
                if (name_lang[i] == Application.systemLanguage.ToString())
                {
                    PlayerPrefs.SetInt("language_game", i);
                    break;
                }
            }
            // Marking the first launch keeps later runs from overwriting a language the user
            // picked in the dropdown.
            PlayerPrefs.SetInt("first_start_game", 1);
        }

        // Loaded before Replase_Text because the elimination button label includes this round
        // count.
        mode_elimination_round = PlayerPrefs.GetInt("mode_elimination_round");

        // Replase_Text reads the static Localization text arrays, so it works before
        // Localization_scr is looked up on the next line.
        Replase_Text();

        // The instance is needed later only for change_lang in select_language_game. The next
        // block sets base strike, speed and jump per team id as three parallel arrays of twelve,
        // so a team id must stay below 12 wherever these stats are indexed.
        Localization_scr = GetComponent<Localization>();

        ////////////////////////////////
        {

            //выбор игрока//

            //кол сильнатки, скорости и прыжка для игроков

            //MD = Manchester Dynamo   сильнтка-ступка-прыжок

            Select_player_class.player_strike = new float[] { 32, 27, 35, 49, 60, 23, 25, 54, 39, 24, 55, 60 };
            //испания = 32, англия = 27, польша = 35, Япония = 49, Корее = 60,Арабы = 23, анды = 25, Чили Перу = 54, аргентина = 39, брзилия = 24, CSKA = 55, MD = 60

            Select_player_class.player_speed = new float[] { 1.56f, 2f, 1.75f, 1.5f, 0.65f, 1.6f, 2f, 0.9f, 1.39f, 1.5f, 0.8f, 2f };
            //испания = 1.56f, англия = 2f, польша = 1.75f, Япония = 1.5f, Корее = 0.65f, Арабы = 1.6f, анды = 2f, Чили Перу = 0.9f,
            //аргентина = 1.39f, брзилия = 1.5f, CSKA = 0.8f, MD = 2f

            Select_player_class.player_jump = new float[] { 55, 61, 48, 70, 123, 118, 55, 84, 50, 95, 86, 42 };
            //испания = 55, англия = 61, польша = 48, Япония = 70, Корее = 123, Арабы = 118, анды = 55, Чили Перу = 84,
            //аргентина = 50, брзилия = 95, CSKA = 86, MD = 42
        }

        ///-Чемпионат//////////////////////////////////////
        {

            // Bracket storage: 16 entrants in the round of sixteen, then 8, 4, and two pairs for
            // the final and third-place match. In every round the entrants at indices 2k and 2k+1
            // face each other, and each team array has a score array of the same length.
            match_cup_class.cup_commatd_1_8 = new int[16];
            match_cup_class.cup_commatd_score_1_8 = new int[16];

            match_cup_class.cup_commatd_1_4 = new int[8];
            match_cup_class.cup_commatd_score_1_4 = new int[8];

            match_cup_class.cup_commatd_1_2 = new int[4];
            match_cup_class.cup_commatd_score_1_2 = new int[4];

            match_cup_class.cup_commatd_final = new int[2];
            match_cup_class.cup_commatd_score_final = new int[2];

            match_cup_class.cup_commatd_3rd_place = new int[2];
            match_cup_class.cup_commatd_score_3rd_place = new int[2];
        }

        ////выбывание///////
        {
            // Victory thresholds for levels 1 to 10. The loop below raises player_level once for
            // each threshold already reached, stopping at the first one not reached.
            Select_player_class.victories_for_level = new int[] { 30, 150, 300, 450, 600, 750, 900, 1050, 1500, 3000 };
            //необходимые победы для уровней игрока

            Select_player_class.player_victories = PlayerPrefs.GetInt("player_victories");
            // Below 3000 victories at most the first nine thresholds can be passed, so
            // victories_for_level[player_level] stays in range. Example, counting up from 0: 200
            // victories pass 30 and 150, stop at 300, giving level 2, label "200/300" and a bar
            // filled to 0.667.
            if (Select_player_class.player_victories < 3000)
            {
                for (int i = 0; i < Select_player_class.victories_for_level.Length; i++)
                {
                    if (Select_player_class.player_victories >= Select_player_class.victories_for_level[i])
                    {
                        Select_player_class.player_level++;
                    }
                    else
                    {
                        break;
                    }
                }

                // The label and bar show progress toward the next threshold, read with the level
                // just counted as the index.
                Select_player_class.Text_expirians.text = Select_player_class.player_victories + "/" + Select_player_class.victories_for_level[Select_player_class.player_level];
                Select_player_class.Text_player_level.text = "" + Select_player_class.player_level;
                Select_player_class.Image_progres_level_fill.fillAmount = (float)Select_player_class.player_victories / Select_player_class.victories_for_level[Select_player_class.player_level];
            }
            else
            { Select_player_class.Text_expirians.text = "" + Select_player_class.player_victories; Select_player_class.Text_player_level.text = "10"; Select_player_class.Image_progres_level_fill.fillAmount = 1; }
        }

        ////рейтинг///////
        {
            // The rating panel opens when the player has at least one victory, the game is not
            // marked as rated and the countdown is at or below 0.
            game_rate = PlayerPrefs.GetInt("game_rate");
            game_rate_close = PlayerPrefs.GetInt("game_rate_close");
            //panel_game_rate
            if (Select_player_class.player_victories > 0 & game_rate == 0 & game_rate_close <= 0)
            {
                panel_game_rate.SetActive(true);
            }
            // Otherwise the countdown drops by one per Start and is saved. After closing the panel
            // sets 10, ten later Starts bring it to 0 and the eleventh one shows the panel,
            // because the show check runs before the decrement.
            if (game_rate == 0 & game_rate_close > 0)
            {
                game_rate_close--;
                PlayerPrefs.SetInt("game_rate_close", game_rate_close);
            }
        }

        // Arrays are reference types, so each _max field becomes the same array object as the base
        // stats rather than a separate copy; Update draws the upgrade ceiling from these base
        // values plus a fixed amount.
        Select_player_class.player_strike_max = Select_player_class.player_strike;
        Select_player_class.player_speed_max = Select_player_class.player_speed;
        Select_player_class.player_jump_max = Select_player_class.player_jump;



        //деньги игрока
        pl_money = PlayerPrefs.GetInt("pl_money");
        // Starting the shown balance at the saved value stops Update from animating the coin label
        // on scene load.
        pl_money_temp = pl_money;
        text_player_money.text = "" + pl_money;

        //звуки
        int sound_game = PlayerPrefs.GetInt("sound_game");
        // Stored 0 means sound on (the default for a missing key); AudioListener.pause silences
        // every audio source in the scene, not just the menu.
        pred_menu_clas.Button_sound_on.SetActive((sound_game == 0) ? true : false);
        pred_menu_clas.Button_sound_off.SetActive((sound_game == 0) ? false : true);
        AudioListener.pause = (sound_game == 0) ? false : true;

        //музыка
        int music_game_option = PlayerPrefs.GetInt("music_game");
        // Same convention for music: 0 means on; turning it off deactivates the music object
        // instead of muting it.
        pred_menu_clas.Button_music_on.SetActive((music_game_option == 0) ? true : false);
        pred_menu_clas.Button_music_off.SetActive((music_game_option == 0) ? false : true);
        music_game.SetActive((music_game_option == 0) ? true : false);

        //обновление данных
        Select_player_class.id_player = PlayerPrefs.GetInt("id_player"); //опознование игрока
        // select_flag applies the saved team's sprites, flag highlight and upgrade bonuses, writes
        // the id back and plays the click clip. The following lines repeat its sprite and flag
        // assignments.
        select_flag(Select_player_class.id_player);

        Character_1[0].sprite = player_sprite.Head[Select_player_class.id_player];
        Character_1[1].sprite = player_sprite.Body[Select_player_class.id_player];
        Character_1[2].sprite = player_sprite.LeftHand[Select_player_class.id_player];
        Character_1[3].sprite = player_sprite.RightHand[Select_player_class.id_player];
        Character_1[4].sprite = player_sprite.LeftShoes[Select_player_class.id_player];
        Character_1[5].sprite = player_sprite.RightShoes[Select_player_class.id_player];

        //скинуть игроку старые данные
        Select_player_class.panel_flag.transform.GetChild(Select_player_class.id_player).GetChild(0).gameObject.SetActive(true);
        // The chosen flag is enlarged to 1.1 while select_flag resets the others to 1.
        Select_player_class.panel_flag.transform.GetChild(Select_player_class.id_player).transform.localScale = new Vector2(1.1f, 1.1f);
        pred_menu_clas.Dropdown_language_game.value = PlayerPrefs.GetInt("language_game");

        // Captured here, before move_character first runs, so the walk-back target is the
        // opponent's position as placed in the scene.
        pos_character_2_start = Character_anim_2.transform.position;  // позиция старта персонажа 2
        // Forces the first Update to build the opponent's sprites and flag.
        mode_game_temp = 99;

        Character_1_Animator = Character_anim_1.GetComponent<Animator>();
        Character_2_Animator = Character_anim_2.GetComponent<Animator>();

        // result_cup restores an unfinished cup or the cup list, and ball_chek updates the ball
        // shop labels and the ball icon from saved purchases.
        result_cup();
        ball_chek();

        //сложность
        for (int i = 0; i < image_complexity.Length; i++)
        {
            // This loop reads the duel difficulty key "complexity_0" regardless of mode. Example:
            // a stored 1 shows icons 0 and 1 and hides icon 2.
            if (i <= PlayerPrefs.GetInt("complexity_0"))
            {
                image_complexity[i].SetActive(true);
            }
            else
            {
                image_complexity[i].SetActive(false);
            }
        }


        // Read before the return check because button_Select_player and button_cup_confirmation
        // act on mode_game.
        mode_game = PlayerPrefs.GetInt("mode_game");  //опознование режима выбор, чемт/дуэл/циклл

        // When a match scene sets "after_the_game" to 1, the menu skips the front panel:
        // button_Select_player(1) reopens the pre-match screen for the saved mode, and in cup mode
        // button_cup_confirmation(0) then resumes the bracket. The flag is cleared so a later
        // normal load shows the front menu.
        if (PlayerPrefs.GetInt("after_the_game") == 1)
        {
            button_Select_player(1);
            if (mode_game == 1)
            {
                button_cup_confirmation(0);
            }
            PlayerPrefs.SetInt("after_the_game", 0);
        }
        else
        {
            // Normal launch: only the front menu is visible.
            pred_menu.SetActive(true);
            Select_player.SetActive(false);
            match_cup.SetActive(false);
            top_panel.SetActive(false);
            start_match.SetActive(false);
        }

        // Global device setting: the screen stays awake for as long as the app runs, not only in
        // this scene.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    /// <summary>
    /// Runs every frame: hides the banner in one case, eases the coin, star and stat displays,
    /// rebuilds the opponent when the mode marker changed, and finally advances character movement.
    /// </summary>
    void Update()
    {
        // While the coin shop is open and "no_ads" is 1, the banner is hidden again each frame.
        if (Select_player_class.panel_buy_coin.activeInHierarchy & PlayerPrefs.GetInt("no_ads") == 1)
        {
            AdmobAd.Instance().HideBannerAd();
        }

        // Re-reading the saved balance each frame picks up changes written to PlayerPrefs by any
        // code, including the upgrade and ball purchases here.
        pl_money = PlayerPrefs.GetInt("pl_money");  /// изменение суммы на сцене
        if (pl_money_temp != pl_money)
        {
            // Each frame closes a share of the gap equal to deltaTime × 5; at 60 frames per second
            // that is about 8%, so going from 100 to 1100 coins first shows about 183. Once within
            // 1 coin the value snaps, so the label ends on the exact balance.
            pl_money_temp = Mathf.Lerp(pl_money_temp, pl_money, Time.deltaTime * 5);
            if (Mathf.Abs(pl_money_temp - pl_money) <= 1)
            {
                pl_money_temp = pl_money;
            }
            text_player_money.text = "" + Mathf.Round(pl_money_temp);

        }

        //рейтинг
        if (id_rate_stars_temp != id_rate_stars)
        {
            // Same easing for the stars, snapping once within 0.1; three stars end at a fill of
            // 0.6.
            id_rate_stars_temp = Mathf.Lerp(id_rate_stars_temp, id_rate_stars, Time.deltaTime * 5);
            if (Mathf.Abs(id_rate_stars_temp - id_rate_stars) < 0.1f)
            {
                id_rate_stars_temp = id_rate_stars;
            }
            Image_stars_fill.fillAmount = id_rate_stars_temp * 0.2f;
        }


        //выбранный игрок
        if (Select_player_class.player_strike_temp != Select_player_class.player_strike[Select_player_class.id_player] + Select_player_class.player_strike_load)
        {
            // Target strike is base strike of the selected team plus the upgrade bonus from
            // select_flag. Example: base 32 with four upgrades (4 × 3) gives 44, drawn as a fill
            // of 0.44 on a 0-100 scale.
            Select_player_class.player_strike_temp = Mathf.Lerp(Select_player_class.player_strike_temp, Select_player_class.player_strike[Select_player_class.id_player] + Select_player_class.player_strike_load, Time.deltaTime * 5);
            if (Mathf.Abs(Select_player_class.player_strike_temp - (Select_player_class.player_strike[Select_player_class.id_player] + Select_player_class.player_strike_load)) <= 1)
            {
                Select_player_class.player_strike_temp = Select_player_class.player_strike[Select_player_class.id_player] + Select_player_class.player_strike_load;
            }

            Select_player_class.Image_progress_fill[0].fillAmount = (Select_player_class.player_strike_temp) / 100f;
            // The faded ceiling bar shows base + 30, the bonus of all ten strike upgrades; base 32
            // gives 0.62. It is redrawn only while the value is still easing.
            Select_player_class.Image_progress_max_fill[0].fillAmount = (Select_player_class.player_strike_max[Select_player_class.id_player] + 30) / 100f;

        }

        if (Select_player_class.player_speed_temp != Select_player_class.player_speed[Select_player_class.id_player] + Select_player_class.player_speed_load)
        {
            Select_player_class.player_speed_temp = Mathf.Lerp(Select_player_class.player_speed_temp, Select_player_class.player_speed[Select_player_class.id_player] + Select_player_class.player_speed_load, Time.deltaTime * 5);
            // Speed snaps within 0.02 because its values are small; the bar scale is 0-3.
            if (Mathf.Abs(Select_player_class.player_speed_temp - (Select_player_class.player_speed[Select_player_class.id_player] + Select_player_class.player_speed_load)) <= 0.02f)
            {
                Select_player_class.player_speed_temp = Select_player_class.player_speed[Select_player_class.id_player] + Select_player_class.player_speed_load;
            }

            Select_player_class.Image_progress_fill[1].fillAmount = (Select_player_class.player_speed_temp) / 3f;
            // Ceiling is base + 0.9, ten upgrades of 0.09; base 1.56 gives (1.56 + 0.9) / 3 =
            // 0.82.
            Select_player_class.Image_progress_max_fill[1].fillAmount = (Select_player_class.player_speed_max[Select_player_class.id_player] + 0.9f) / 3f;

        }

        if (Select_player_class.player_jump_temp != Select_player_class.player_jump[Select_player_class.id_player] + Select_player_class.player_jump_load)
        {
            Select_player_class.player_jump_temp = Mathf.Lerp(Select_player_class.player_jump_temp, Select_player_class.player_jump[Select_player_class.id_player] + Select_player_class.player_jump_load, Time.deltaTime * 5);
            // Jump uses a 0-200 scale and snaps within 0.02.
            if (Mathf.Abs(Select_player_class.player_jump_temp - (Select_player_class.player_jump[Select_player_class.id_player] + Select_player_class.player_jump_load)) <= 0.02f)
            {
                Select_player_class.player_jump_temp = Select_player_class.player_jump[Select_player_class.id_player] + Select_player_class.player_jump_load;
            }

            Select_player_class.Image_progress_fill[2].fillAmount = (Select_player_class.player_jump_temp) / 200f;
            // Ceiling is base + 60, ten upgrades of 6; base 55 gives 0.575.
            Select_player_class.Image_progress_max_fill[2].fillAmount = (Select_player_class.player_jump_max[Select_player_class.id_player] + 60) / 200f;

        }

        //обновление спрайтов команд в зависимости от режима и уровня комманды
        if (mode_game_temp != mode_game)
        {
            // Runs once per mode change or after something writes 99 to mode_game_temp. The chosen
            // team id picks the opponent's six sprites, its flag, and is saved as "CommandRight".
            int random_command = 0;

            // In cup mode the opponent is not random: it is the team at "cell_enemy" in the array
            // of the current stage (0 round of sixteen, 1 quarter-final, 2 semi-final, 3 final
            // when the stage status is 1, else third-place match). Those arrays must already be
            // filled by result_cup and start_cup.
            if (mode_game == 1)
            {
                if (match_cup_class.mode_cup_status_stage == 0)
                {
                    random_command = match_cup_class.cup_commatd_1_8[PlayerPrefs.GetInt("cell_enemy")];
                }
                if (match_cup_class.mode_cup_status_stage == 1)
                {
                    random_command = match_cup_class.cup_commatd_1_4[PlayerPrefs.GetInt("cell_enemy")];
                }
                if (match_cup_class.mode_cup_status_stage == 2)
                {
                    random_command = match_cup_class.cup_commatd_1_2[PlayerPrefs.GetInt("cell_enemy")];
                }
                if (match_cup_class.mode_cup_status_stage == 3)
                {
                    if (match_cup_class.mode_cup_status_stage_status == 1)
                    {
                        random_command = match_cup_class.cup_commatd_final[PlayerPrefs.GetInt("cell_enemy")];
                    }
                    else
                    {
                        random_command = match_cup_class.cup_commatd_3rd_place[PlayerPrefs.GetInt("cell_enemy")];
                    }
                }


                //замена флага левого игрока при разных режимах
                start_match_flag_left.sprite = Select_player_class.panel_flag.transform.GetChild(Select_player_class.id_player).GetComponent<Image>().sprite;
            }
            else
            {
                // Outside the cup a random team other than the player's is picked; Range with int
                // arguments excludes the upper bound, so Range(0, n) gives 0 to n-1.
                random_command = UnityEngine.Random.Range(0, player_sprite.Head.Length);
                if (random_command == Select_player_class.id_player)
                {
                    // For team 0 the draw starts at 1; for the last team it stops one short; for a
                    // middle team one redraw is made and a repeat of the player's id is shifted up
                    // by one. Example with 12 teams and player 5: redraw 5 becomes 6.
                    if (Select_player_class.id_player == 0)
                    {
                        random_command = UnityEngine.Random.Range(1, player_sprite.Head.Length);
                    }
                    else if (Select_player_class.id_player == player_sprite.Head.Length - 1)
                    {
                        random_command = UnityEngine.Random.Range(0, player_sprite.Head.Length - 1);
                    }
                    else
                    {
                        random_command = UnityEngine.Random.Range(0, player_sprite.Head.Length);
                        if (random_command == Select_player_class.id_player)
                        {
                            if (random_command < player_sprite.Head.Length - 1) random_command += 1;
                            else if (random_command > 0) random_command -= 1;
                        }
                    }
                }
            }


            Character_2[0].sprite = player_sprite.Head[random_command];
            Character_2[1].sprite = player_sprite.Body[random_command];
            Character_2[2].sprite = player_sprite.LeftHand[random_command];
            Character_2[3].sprite = player_sprite.RightHand[random_command];
            Character_2[4].sprite = player_sprite.LeftShoes[random_command];
            Character_2[5].sprite = player_sprite.RightShoes[random_command];


            //замена флага правого игрока при разных режимах
            start_match_flag_right.sprite = Select_player_class.panel_flag.transform.GetChild(random_command).GetComponent<Image>().sprite;//флаг робота
            // Saved for whatever reads the opponent's id after the scene changes.
            PlayerPrefs.SetInt("CommandRight", random_command);


            // Marks the opponent as built so this block stays idle until the mode changes or is
            // forced with 99.
            mode_game_temp = mode_game;
        }

        // Called after the opponent update so a character shown in the same frame already has its
        // new sprites.
        move_character();

    }

    //замена текста в зависимости от языка
    public void Replase_Text()
    {
        //предтеательное меню
        pred_menu_clas.Text_game_comradely.text = Localization.text_pred_menu[0];
        //чемпионат
        pred_menu_clas.Text_game_cup.text = Localization.text_pred_menu[1];
        //выбывание
        if (mode_elimination_round > 0)
        {
            // Replase_Text refreshes every menu label from the static Localization arrays; it runs
            // at Start and after each language change. Once at least one elimination round is
            // passed, that button shows the next round number: after 2 rounds it adds a second
            // line with the round word and 3.
            pred_menu_clas.Text_game_elimination.text = Localization.text_pred_menu[2] + "\n" + Localization.text_start_match[1] + " " + (mode_elimination_round + 1);
        }
        else
        {
            pred_menu_clas.Text_game_elimination.text = Localization.text_pred_menu[2];
        }

        //Настройки
        pred_menu_clas.Text_options.text = Localization.text_pred_menu[3];

        //выбор языка
        pred_menu_clas.Text_language_game.text = Localization.text_pred_menu[4];

        //звуковые эффекты
        pred_menu_clas.Text_sounds_game.text = Localization.text_pred_menu[5];

        //текст подтверждения
        pred_menu_clas.Text_cup_confirmation_info.text = Localization.text_pred_menu[6];

        //текст кнопок подтверждения
        pred_menu_clas.Text_button_continue.text = Localization.text_pred_menu[7];
        // Indices 7-9 of text_pred_menu label the continue, restart and close buttons of the cup
        // confirmation panel.
        pred_menu_clas.Text_button_restart.text = Localization.text_pred_menu[8];
        pred_menu_clas.Text_button_close.text = Localization.text_pred_menu[9];

        //окно рейтинг
        Text_rate_game_info.text = Localization.text_pred_menu[10];
        // The rating panel text and button come from text_pred_menu[10] and [11], while the
        // purchases label reuses text_select_player[4].
        Text_button_rate_game.text = Localization.text_pred_menu[11];
        Text_return_purchases.text = Localization.text_select_player[4];

        ////////////////////////////////////////////////////////
        /////////////---Select_player НАЧАЛО---/////////////
        ////////////////////////////////////////////////////////

        //улучшитьь
        Select_player_class.Text_upgrades.text = Localization.text_select_player[0];
        // text_start_match[0] is the difficulty caption; text_start_match[1] is the round word
        // used in the elimination labels.
        Text_complexity.text = Localization.text_start_match[0];

        // The bracket's final and third-place captions come from text_cup[1] and [2]; text_cup[0]
        // is used per entry in the cup list by result_cup.
        match_cup_class.text_the_final.text = Localization.text_cup[1];
        match_cup_class.text_cup_3rd_place.text = Localization.text_cup[2];

    }

    /// <summary>
    /// Plays one clip from clip_snd through my_audio; id_clip must be a valid index into clip_snd.
    /// </summary>
    void menu_audio(int id_clip)
    {
        my_audio.clip = clip_snd[id_clip];
        my_audio.Play();
    }

    /// <summary>
    /// Saves the language index, switches Localization through the instance found in Start, then
    /// redraws labels; it depends on Start having run first.
    /// </summary>
    public void select_language_game(int id_button)//выбор языка игры
    {
        PlayerPrefs.SetInt("language_game", id_button);
        Localization_scr.change_lang(id_button);
        Replase_Text();
        menu_audio(0);
    }

    /// <summary>
    /// Front menu buttons: 0 duel, 1 cup, 2 elimination, 3 opens a store page, 4 toggles sound, 5
    /// toggles music. For the three modes the flag strip is first slid to x = 300 when the selected
    /// team id is below 7 and to -300 otherwise.
    /// </summary>
    public void button_pred_menu(int id_butoon)//кнопки выбора в предтериательном меню
    {
        if (id_butoon <= 2)
        {
            if (Select_player_class.id_player < 7)
            {
                Select_player_class.panel_flag.GetComponent<RectTransform>().localPosition = new Vector2(300, 0.5f);
            }
            else
            {
                Select_player_class.panel_flag.GetComponent<RectTransform>().localPosition = new Vector2(-300, 0.5f);
            }
        }

        // Duel and elimination save the mode and open team selection at once.
        if (id_butoon == 0) //дуэль
        {
            PlayerPrefs.SetInt("mode_game", id_butoon);  //режим игры в игре
            top_panel.SetActive(true);  // отображение верхней панели
            Select_player.SetActive(true);
            pred_menu.SetActive(false);
        }
        if (id_butoon == 1) //чемпионат
        {
            // A nonzero "cup_start" means a cup is unfinished, so the confirmation panel asks to
            // continue or restart instead of opening team selection, and the stored mode is left
            // unchanged.
            cup_start = PlayerPrefs.GetInt("cup_start"); // проверка чемпионата
            if (cup_start == 0)
            {
                PlayerPrefs.SetInt("mode_game", id_butoon);  //режим игры в игре
                top_panel.SetActive(true);  // отображение верхней панели
                Select_player.SetActive(true);
                pred_menu.SetActive(false);
            }
            else
            {
                pred_menu_clas.panel_cup_confirmation.SetActive(true);
            }
        }
        if (id_butoon == 2) //хя 2 режим
        {
            PlayerPrefs.SetInt("mode_game", id_butoon);  //режим игры в игре
            top_panel.SetActive(true);  // отображение верхней панели
            Select_player.SetActive(true);
            pred_menu.SetActive(false);
        }

        //выбор открытия маркета на оценку игры
        if (id_butoon == 3)
        {
            // Opens the platform store with a fixed search URL; nothing is saved.
            Application.OpenURL("market://search?q=pub:BrameVio");
        }

        //отключение/включение звуков

        if (id_butoon == 4)
        {
            // Flips the stored sound switch and applies it as Start does: 1 pauses the audio
            // listener, 0 unpauses it.
            if (PlayerPrefs.GetInt("sound_game") == 1)
            {
                PlayerPrefs.SetInt("sound_game", 0);
                pred_menu_clas.Button_sound_on.SetActive(true);
                pred_menu_clas.Button_sound_off.SetActive(false);
                AudioListener.pause = false;
            }
            else
            {
                PlayerPrefs.SetInt("sound_game", 1);
                pred_menu_clas.Button_sound_on.SetActive(false);
                pred_menu_clas.Button_sound_off.SetActive(true);
                AudioListener.pause = true;
            }
        }

        //отключение/включение музыки

        if (id_butoon == 5)
        {
            // Flips the music switch; 1 hides the music object, 0 shows it.
            if (PlayerPrefs.GetInt("music_game") == 1)
            {
                PlayerPrefs.SetInt("music_game", 0);
                pred_menu_clas.Button_music_on.SetActive(true);
                pred_menu_clas.Button_music_off.SetActive(false);
                music_game.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("music_game", 1);
                pred_menu_clas.Button_music_on.SetActive(false);
                pred_menu_clas.Button_music_off.SetActive(true);
                music_game.SetActive(false);
            }
        }

        // mode_game follows what is stored, so a cup press that only opened the confirmation panel
        // keeps the previously saved mode.
        mode_game = PlayerPrefs.GetInt("mode_game"); // режим игры
        menu_audio(0);  // звук

    }

    //система рейтинга в игре
    public void button_rate_game(int id_button)
    {
        // Rating panel buttons: 0-5 set the star count, 6 opens the store page for rating and
        // marks the game as rated so Start never shows the panel again, 7 closes it for 10 Starts.
        if (id_button < 6)
        {
            id_rate_stars = id_button;
        }
        if (id_button == 6)
        {
            Application.OpenURL("market://details?id=com.JALDERA.Football");
            PlayerPrefs.SetInt("game_rate", 1);
            panel_game_rate.SetActive(false);
        }
        //закрытие оценятора
        if (id_button == 7)
        {
            game_rate_close = 10;
            PlayerPrefs.SetInt("game_rate_close", game_rate_close); //через сколько дней предложить пересмотреть оценку
            panel_game_rate.SetActive(false);
        }

    }

    /// <summary>
    /// Team selection buttons: 0 back to the front menu, 1 confirm the team and open the screen for
    /// the current mode, 2 open the coin shop.
    /// </summary>
    public void button_Select_player(int id_button) // отмена кнопка выбора игрока
    {
        if (id_button == 0)
        {
            Select_player.SetActive(false);
            pred_menu.SetActive(true);
            top_panel.SetActive(false);

        }
        if (id_button == 1)
        {
            // Effective stats (base for the selected team plus upgrade bonus) are saved under
            // "strike", "speed" and "jump" for use outside this scene.
            PlayerPrefs.SetFloat("strike", Select_player_class.player_strike[Select_player_class.id_player] + Select_player_class.player_strike_load);
            PlayerPrefs.SetFloat("speed", Select_player_class.player_speed[Select_player_class.id_player] + Select_player_class.player_speed_load);
            PlayerPrefs.SetFloat("jump", Select_player_class.player_jump[Select_player_class.id_player] + Select_player_class.player_jump_load);

            Select_player.SetActive(false);

            start_match_flag_left.sprite = Select_player_class.panel_flag.transform.GetChild(Select_player_class.id_player).GetComponent<Image>().sprite;

            // Only duel mode shows the difficulty switch.
            complexity.SetActive((mode_game == 0) ? true : false);
            if (mode_game == 0)
            {
                // Duel shows the pre-match screen with both characters walking to their match
                // spots; the title is text_pred_menu[0].
                Text_name_match.text = Localization.text_pred_menu[mode_game];
                top_panel.SetActive(false);
                start_match.SetActive(true);
                pos_Character_anim_1 = 1;  //0- слева направо, 1- справва налево
                pos_Character_anim_2 = 1;  //0- слева направо, 1- справва налево
            }
            if (mode_game == 1)  // режим чемторуата
            {
                // Cup mode opens the bracket's cup selection, walks the player to the bracket spot
                // and calls result_cup to fill the bracket or the cup list.
                Text_name_match.text = Localization.text_pred_menu[mode_game];
                match_cup.SetActive(true);
                select_cup.SetActive(true);
                pos_Character_anim_1 = 2;
                result_cup();
            }
            if (mode_game == 2)  // режим выбывания
            {
                // Elimination shows the pre-match screen titled with the mode name and the next
                // round number, mode_elimination_round + 1.
                Text_name_match.text = Localization.text_pred_menu[mode_game] + "\n" + Localization.text_start_match[1] + " " + (mode_elimination_round + 1);
                top_panel.SetActive(false);
                start_match.SetActive(true);
                pos_Character_anim_1 = 1;  //0- слева направо, 1- справва налево
                pos_Character_anim_2 = 1;  //0- слева направо, 1- справва налево
            }

        }
        if (id_button == 2)// кнопка покупки монет
        {
            Select_player_class.panel_buy_coin.SetActive(true);
        }

        menu_audio(0); // зцук
    }

    /// <summary>
    /// Makes id_button the selected team: saves it, applies its six sprites, moves the selection
    /// mark and 1.1 scale to its flag, and recomputes its upgrade bonuses, which Update then eases
    /// into the stat bars. id_button must be a valid flag child index and sprite index.
    /// </summary>
    public void select_flag(int id_button) //выбор флага игрока
    {

        PlayerPrefs.SetInt("id_player", id_button);
        Select_player_class.id_player = id_button;
        //Обновление спрайтов Character_1 - Select_player
        Character_1[0].sprite = player_sprite.Head[Select_player_class.id_player];
        Character_1[1].sprite = player_sprite.Body[Select_player_class.id_player];
        Character_1[2].sprite = player_sprite.LeftHand[Select_player_class.id_player];
        Character_1[3].sprite = player_sprite.RightHand[Select_player_class.id_player];
        Character_1[4].sprite = player_sprite.LeftShoes[Select_player_class.id_player];
        Character_1[5].sprite = player_sprite.RightShoes[Select_player_class.id_player];

        //скинуть игроку старые данные
        for (int i = 0; i < Select_player_class.panel_flag.transform.childCount; i++)
        {
            // Every flag is reset first so only one flag stays marked when the selection changes.
            Select_player_class.panel_flag.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            Select_player_class.panel_flag.transform.GetChild(i).transform.localScale = new Vector2(1, 1);
        }

        //обновление данных
        Select_player_class.panel_flag.transform.GetChild(id_button).GetChild(0).gameObject.SetActive(true);
        Select_player_class.panel_flag.transform.GetChild(id_button).transform.localScale = new Vector2(1.1f, 1.1f);

        //улучшения для игрок id_button

        Select_player_class.player_strike_load = PlayerPrefs.GetInt("player_up_0_" + Select_player_class.id_player) * 3;
        Select_player_class.player_speed_load = PlayerPrefs.GetInt("player_up_1_" + Select_player_class.id_player) * 0.09f;
        Select_player_class.player_jump_load = PlayerPrefs.GetInt("player_up_2_" + Select_player_class.id_player) * 6;

        // Labels show the level out of the 10-level cap enforced by upgrade_buy.
        Select_player_class.Text_number_up[0].text = PlayerPrefs.GetInt("player_up_0_" + Select_player_class.id_player) + "/10";
        Select_player_class.Text_number_up[1].text = PlayerPrefs.GetInt("player_up_1_" + Select_player_class.id_player) + "/10";
        Select_player_class.Text_number_up[2].text = PlayerPrefs.GetInt("player_up_2_" + Select_player_class.id_player) + "/10";

        //////////////////////////////////////
        menu_audio(0);


    }

    //улучшениярить игрока
    public void upgrade_buy(int id_button)
    {
        //id_button 0 - сильнатка, 1-ступака, 2- прыжок, 99 - подтверждение купить

        if (id_button != 99)
        {

            // For stats 0-2 this reads the current level and prices the next one as (n + 1) × (50
            // + 25n): 50 for the first, 150 for the second, 2750 for the tenth.
            int numer_up = PlayerPrefs.GetInt("player_up_" + id_button + "_" + Select_player_class.id_player);
            Select_player_class.price_up = (numer_up + 1) * (50 + (numer_up * 25));

            // At level 10 the price is still computed but the purchase panel does not open, so the
            // cap is enforced here.
            if (numer_up < 10)
            {
                // The chosen stat is remembered in id_upgrade because the confirm press (99)
                // carries no stat of its own.
                Select_player_class.id_upgrade = id_button;
                for (int i = 0; i < Select_player_class.icon_product_buy.Length; i++)
                {
                    Select_player_class.icon_product_buy[i].SetActive(false);
                }
                // Only the icon of the chosen stat stays visible; its name is
                // text_select_player[stat + 1].
                Select_player_class.icon_product_buy[id_button].SetActive(true);
                Select_player_class.text_name_upgrades.text = Localization.text_select_player[id_button + 1];
                Select_player_class.text_price_up.text = "" + Select_player_class.price_up;
                Select_player_class.panel_up_buy.SetActive(true);
            }

            menu_audio(0);
        }
        else
        {

            // Confirm: price_up and id_upgrade come from the last stat press. The new balance is
            // saved at once, since Update reloads pl_money from PlayerPrefs every frame.
            if (pl_money >= Select_player_class.price_up)
            {
                pl_money -= Select_player_class.price_up;
                PlayerPrefs.SetInt("pl_money", pl_money);
                int p_number_up = PlayerPrefs.GetInt("player_up_" + Select_player_class.id_upgrade + "_" + Select_player_class.id_player);
                p_number_up++;
                PlayerPrefs.SetInt("player_up_" + Select_player_class.id_upgrade + "_" + Select_player_class.id_player, p_number_up);
                Select_player_class.panel_up_buy.SetActive(false);
                // select_flag re-reads the raised level, so bonuses, labels and bars update; it
                // also plays the click clip before the success clip.
                select_flag(Select_player_class.id_player);
                menu_audio(1);

            }
            else
            {
                // Not enough coins: the coin shop opens instead and the warning clip plays.
                Select_player_class.panel_buy_coin.SetActive(true);
                menu_audio(2);
            }


        }


    }

    ////покупка мяча
    public void buy_select_ball(int id_button)
    {
        // Balls are bought once for 1000 coins and remembered as "buy_ball<id>" = 1. Ball 0 needs
        // no purchase, and an owned ball is just selected.
        int buy_ball = PlayerPrefs.GetInt("buy_ball" + id_button);
        if ((buy_ball == 0) & (id_button != 0))
        {
            if (pl_money >= 1000)
            {
                pl_money -= 1000;
                PlayerPrefs.SetInt("pl_money", pl_money);
                PlayerPrefs.SetInt("buy_ball" + id_button, 1);
                PlayerPrefs.SetInt("select_ball", id_button);
                ball_chek();
                menu_audio(1);

            }
            else
            {
                Select_player_class.panel_buy_coin.SetActive(true);
                menu_audio(2);
            }
        }
        else
        {
            PlayerPrefs.SetInt("select_ball", id_button);
            ball_chek();
            menu_audio(0);
        }

    }

    //проверка выбранных и купленных мячей
    void ball_chek()
    {
        // Refreshes the ball shop from PlayerPrefs: owned balls and ball 0 get "---" instead of a
        // price, and the selected ball's icon is copied to the shop button.
        int select_ball = PlayerPrefs.GetInt("select_ball");
        //получаем то какие мячи куплены
        for (int i = 0; i < Select_player_class.panel_buy_ball.transform.childCount - 1; i++)
        {

            // The loop stops one before the last child of panel_buy_ball, so only the children
            // before it are treated as balls.
            int buy_ball = PlayerPrefs.GetInt("buy_ball" + i);
            if (buy_ball == 1 | (i == 0))
            {
                Select_player_class.panel_buy_ball.transform.GetChild(i).GetChild(0).GetChild(0).GetComponent<Text>().text = "---";//покупка мяча
            }
            if (select_ball == i)
            {
                //обновление на кнопке выбора мяча
                Select_player_class.image_icon_ball_button_buy_ball.sprite = Select_player_class.panel_buy_ball.transform.GetChild(i).GetChild(1).GetComponent<Image>().sprite;
            }

        }

    }

    //кнопки на начинания матча
    public void start_match_button(int id_button)
    {
        // Pre-match buttons: 0 loads the scene named "test" with the older LoadLevel call, 1 goes
        // back, 2 cycles the difficulty.
        if (id_button == 0)
        {
            Application.LoadLevel("test");

        }
        if (id_button == 1)//отмена
        {
            // On cancel the opponent always walks back to its start. Outside cup mode the player
            // returns to team selection and walks to point 0; in cup mode the bracket reopens on
            // its result view and the player walks to the bracket spot.
            pos_Character_anim_2 = 0; //0- слева направо, 1- справва налево
            if (mode_game != 1)
            {
                Select_player.SetActive(true);
                start_match.SetActive(false);
                top_panel.SetActive(true);
                pos_Character_anim_1 = 0;
            }
            else
            {
                Select_player.SetActive(false);
                start_match.SetActive(false);
                match_cup.SetActive(true);
                pos_Character_anim_1 = 2;
                select_cup.SetActive(false);
                cup_info.SetActive(true);
                top_panel.SetActive(false);
            }
        }
        if (id_button == 2)// выбор сложности
        {
            // Difficulty is stored per mode as "complexity_<mode_game>" and cycles 0 → 1 → 2 → 0;
            // a stored 2 becomes 0.
            int complexity = PlayerPrefs.GetInt("complexity_" + mode_game);
            if (complexity < 2)
            {
                complexity++;
            }
            else
            {
                complexity = 0;
            }

            PlayerPrefs.SetInt("complexity_" + mode_game, complexity);

            //сложность
            for (int i = 0; i < image_complexity.Length; i++)
            {
                // Icons are redrawn from the value just saved, using the same rule as Start.
                if (i <= PlayerPrefs.GetInt("complexity_" + mode_game))
                {
                    image_complexity[i].SetActive(true);
                }
                else
                {
                    image_complexity[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Called every frame by Update; steps each character toward the target chosen by its state at
    /// 5 units per second, sets "move" to 1 while walking, and on arrival sets "move" to 0 and the
    /// state to 99 so the branch stops running.
    /// </summary>
    void move_character() // анимация перемещения игроков и соперника
    {
        //1 - игрок перемещение на право
        if (pos_Character_anim_1 == 1)
        {
            // A Y rotation of 180 mirrors the character. In state 1 it faces right (0) while left
            // of the target and left (180) past it, and ends facing right on arrival.
            Character_anim_1.transform.position = Vector2.MoveTowards(Character_anim_1.transform.position, points_Character_anim[1].position, Time.deltaTime * 5);
            Character_1_Animator.SetInteger("move", 1);

            if (Character_anim_1.transform.position.x < points_Character_anim[1].position.x)
            {
                Character_anim_1.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                Character_anim_1.transform.rotation = Quaternion.Euler(0, 180, 0);
            }

            // Vector3 equality in Unity tolerates tiny float differences, and MoveTowards lands
            // exactly on the target once the remaining distance is within one step.
            if (Character_anim_1.transform.position == points_Character_anim[1].position)
            {
                Character_anim_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                Character_1_Animator.SetInteger("move", 0);
                pos_Character_anim_1 = 99;
            }
        }

        // 0 - игрок перемещение на лево

        if (pos_Character_anim_1 == 0)
        {
            // State 0 walks back to the start point, facing left while to its right; it keeps its
            // current facing on arrival.
            Character_anim_1.transform.position = Vector2.MoveTowards(Character_anim_1.transform.position, points_Character_anim[0].position, Time.deltaTime * 5);
            Character_1_Animator.SetInteger("move", 1);
            if (Character_anim_1.transform.position.x > points_Character_anim[0].position.x)
            {
                Character_anim_1.transform.rotation = Quaternion.Euler(0, 180, 0);
            }
            else
            {
                Character_anim_1.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (Character_anim_1.transform.position == points_Character_anim[0].position)
            {
                Character_1_Animator.SetInteger("move", 0);
                pos_Character_anim_1 = 99;
            }
        }

        if (pos_Character_anim_1 == 2)
        {
            // State 2 walks to the bracket spot, always facing left.
            Character_anim_1.transform.position = Vector2.MoveTowards(Character_anim_1.transform.position, points_Character_anim[3].position, Time.deltaTime * 5);
            Character_1_Animator.SetInteger("move", 1);
            Character_anim_1.transform.rotation = Quaternion.Euler(0, 180, 0);
            if (Character_anim_1.transform.position == points_Character_anim[3].position)
            {
                Character_1_Animator.SetInteger("move", 0);
                pos_Character_anim_1 = 99;
            }
        }

        //пенальти

        if (pos_Character_anim_2 == 1)
        {
            // Opponent state 1 walks in to its match spot facing left; state 0 walks back to the
            // captured start facing right.
            Character_anim_2.transform.position = Vector2.MoveTowards(Character_anim_2.transform.position, points_Character_anim[2].position, Time.deltaTime * 5);
            Character_2_Animator.SetInteger("move", 1);
            Character_anim_2.transform.rotation = Quaternion.Euler(0, 180, 0);
            if (Character_anim_2.transform.position == points_Character_anim[2].position)
            {
                Character_2_Animator.SetInteger("move", 0);
                pos_Character_anim_2 = 99;
            }
        }

        if (pos_Character_anim_2 == 0)
        {
            Character_anim_2.transform.position = Vector2.MoveTowards(Character_anim_2.transform.position, pos_character_2_start, Time.deltaTime * 5);
            Character_2_Animator.SetInteger("move", 1);
            Character_anim_2.transform.rotation = Quaternion.Euler(0, 0, 0);

            if (Character_anim_2.transform.position == pos_character_2_start)
            {
                Character_2_Animator.SetInteger("move", 0);
                pos_Character_anim_2 = 99;
            }
        }
    }


    /////////----------------Чемпионат


    public void button_cup(int id_batton)
    {
        // Cup bracket buttons: 0 back to the front menu, 1 play the next match, any higher id
        // picks cup number id - 1 and starts a new bracket.
        if (id_batton == 0) // назад в меню (пред-меню)
        {
            // Going back keeps the unfinished cup saved; the front menu's cup button will then ask
            // to continue or restart.
            Select_player.SetActive(false);
            pred_menu.SetActive(true);
            top_panel.SetActive(false);
            match_cup.SetActive(false);
            select_cup.SetActive(true);
            cup_info.SetActive(false);
            pos_Character_anim_1 = 0;

        }

        if (id_batton == 1) // выбор игрока (конкурентов)
        {
            // The pre-match screen takes over, both characters walk to their match spots, and the
            // opponent built by Update is shown.
            match_cup.SetActive(false);
            Character_anim_2.SetActive(true);
            start_match.SetActive(true);
            pos_Character_anim_1 = 1;
            pos_Character_anim_2 = 1;
        }

        if (id_batton > 1) // выбор режима (4-1 кольца)
        {
            // Button 2 stores cup 1, button 5 stores cup 4. The team chosen now is saved as the
            // cup team so a resumed cup uses it even if another team is selected later.
            PlayerPrefs.SetInt("cup_start", id_batton - 1);  //1...4
            match_cup_class.id_player_cup = Select_player_class.id_player;
            PlayerPrefs.SetInt("id_player_cup", match_cup_class.id_player_cup);
            select_cup.SetActive(false);
            cup_info.SetActive(true);
            top_panel.SetActive(false);
            // start_cup(0) builds a fresh bracket for the stored cup and draws it through
            // result_cup.
            start_cup(0);
        }
    }


    /// <summary>
    /// Answers the unfinished-cup question: 0 continues the saved cup, 1 clears it and returns to
    /// team selection to start over.
    /// </summary>
    public void button_cup_confirmation(int id_button) //подуверждение открытия чемпионата
    {
        if (id_button == 0)
        {
            PlayerPrefs.SetInt("mode_game", 1);  //режим игры в игре
            mode_game = 1;
            match_cup.SetActive(true);
            complexity.SetActive((mode_game == 0) ? true : false);  // отображение окна сложности

            // The saved cup team becomes the selected team so sprites, stats and the opponent
            // match the bracket.
            match_cup_class.id_player_cup = PlayerPrefs.GetInt("id_player_cup");  // сохраненый выбор игрока
            Select_player_class.id_player = match_cup_class.id_player_cup;
            select_flag(Select_player_class.id_player);

            select_cup.SetActive(false);
            cup_info.SetActive(true);
            pred_menu.SetActive(false);
            top_panel.SetActive(false);
            Select_player.SetActive(false);
            pred_menu_clas.panel_cup_confirmation.SetActive(false);
            pos_Character_anim_1 = 2;

            // Lets status_stage_status open the end-of-cup window once for this resumed cup; each
            // branch that opens it sets this back to false.
            active_cup_finish = true;  //доступ к появлнию окна победы/проигрыша

            // Checks whether the saved stage means the cup has ended for the player and, if so,
            // starts the results window.
            status_stage_status();//возобновление показа окна завершения игры при прохождении отборочного раунда когда в чемпионате не осталась комманда с игроком т.е. выбывена
        }

        if (id_button == 1)
        {
            PlayerPrefs.SetInt("mode_game", 1);  //режим игры в игре
            mode_game = 1;
            // Writing 0 to "cup_start" tells result_cup that no cup is active, so the next draw
            // shows the cup list instead of a bracket.
            PlayerPrefs.SetInt("cup_start", 0);  //обнуление выбора чемпионата
            top_panel.SetActive(true);
            match_cup.SetActive(false);
            select_cup.SetActive(false);
            cup_info.SetActive(false);
            pred_menu.SetActive(false);
            Select_player.SetActive(true);
            pred_menu_clas.panel_cup_confirmation.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws cup state from PlayerPrefs. With a cup active it loads the saved stage, its status,
    /// the round-of-sixteen teams and every saved score, draws the first-round flags, marks the
    /// player's cell and lets start_cup(1) rebuild later rounds; with no cup it fills the cup list
    /// and locks unearned cups.
    /// </summary>
    void result_cup() //обновленя таблицы чемпионата
    {
        //меняем локацию игрока в зависимости с кем собрался играть и меняем локацию счевта в таблице
        match_cup_class.id_player_cup = PlayerPrefs.GetInt("id_player_cup");  // сохраненый выбор игрока
        int id_select_cup = PlayerPrefs.GetInt("cup_start");  //номер выбранного кольца


        if (id_select_cup != 0)
        {
            // The stage counts completed rounds; the status key is stored per stage as
            // "mode_cup_status_stage_status_<stage>".
            match_cup_class.mode_cup_status_stage = PlayerPrefs.GetInt("mode_cup_status_stage");  //номер текущего кольца 
            match_cup_class.mode_cup_status_stage_status = PlayerPrefs.GetInt("mode_cup_status_stage_status_" + match_cup_class.mode_cup_status_stage);  //номер текущего статуса кольца

            if (match_cup_class.mode_cup_status_stage >= 0)
            {
                // Besides loading, the first pass whitens every bracket cell so an old green mark
                // is cleared before the player's cell is found again. i / 2 is integer division,
                // so entrants 0 and 1 share cell 0.
                for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
                {
                    //загружаем команды для 1/8
                    match_cup_class.cup_commatd_1_8[i] = PlayerPrefs.GetInt("cup_commatd_1_8_" + i);
                    //загружаем очки для 1/8
                    match_cup_class.cup_commatd_score_1_8[i] = PlayerPrefs.GetInt("cup_commatd_score_1_8_" + i);

                    //подсветка ячейки
                    match_cup_class.obj_1_8[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = Color.white;
                    if (i < 8)
                    {
                        match_cup_class.obj_1_4[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = Color.white;
                    }
                    if (i < 4)
                    {
                        match_cup_class.obj_1_2[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = Color.white;
                    }
                    if (i == 0)
                    {
                        match_cup_class.obj_final[0].transform.GetComponent<Image>().color = Color.white;
                        match_cup_class.obj_3rd_place[0].transform.GetComponent<Image>().color = Color.white;
                    }

                }

                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {
                    // Each first-round cell shows the flags of its pair, entrants 2i and 2i + 1.
                    match_cup_class.obj_1_8[i].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_1_8[i * 2]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/8               
                    match_cup_class.obj_1_8[i].transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_1_8[(i * 2) + 1]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/8
                }

            }

            // Later-round scores are loaded only for rounds the saved stage has reached; the teams
            // in those rounds are not stored but rebuilt from these scores by start_cup(1).
            if (match_cup_class.mode_cup_status_stage >= 1)
            {
                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {
                    //загружаем очки для 1/4
                    match_cup_class.cup_commatd_score_1_4[i] = PlayerPrefs.GetInt("cup_commatd_score_1_4_" + i);
                }
            }

            if (match_cup_class.mode_cup_status_stage >= 2)
            {
                for (int i = 0; i < match_cup_class.cup_commatd_1_2.Length; i++)
                {
                    //загружаем очки для 1/2
                    match_cup_class.cup_commatd_score_1_2[i] = PlayerPrefs.GetInt("cup_commatd_score_1_2_" + i);
                }
            }

            if (match_cup_class.mode_cup_status_stage >= 3)
            {
                for (int i = 0; i < match_cup_class.cup_commatd_final.Length; i++)
                {
                    //загружаем очки для финала
                    match_cup_class.cup_commatd_score_final[i] = PlayerPrefs.GetInt("cup_commatd_score_final_" + i);

                    //загружаем очки для 3-е места
                    match_cup_class.cup_commatd_score_3rd_place[i] = PlayerPrefs.GetInt("cup_commatd_score_3rd_place_" + i);
                }
            }

            //подсветка ячеек

            for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
            {
                // In the first round the player's entrant is found by team id, not by position,
                // and its cell turns green. The opponent slot is the other half of the pair:
                // entrant 5 plays 4, entrant 6 plays 7. Both indices are saved for Update and the
                // match.
                if (match_cup_class.mode_cup_status_stage == 0 & match_cup_class.id_player_cup == match_cup_class.cup_commatd_1_8[i])
                {
                    match_cup_class.obj_1_8[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = (match_cup_class.mode_cup_status_stage == 0) ? Color.green : Color.white;
                    PlayerPrefs.SetInt("cell_player", i);
                    PlayerPrefs.SetInt("cell_enemy", (i % 2 == 0) ? i + 1 : i - 1);
                }

            }

            // From stage 1 on, start_cup(1) rebuilds every later round from the loaded scores,
            // simulating the unplayed ones.
            if (match_cup_class.mode_cup_status_stage > 0)
            {
                start_cup(1); // запуск результата
            }

            // Forces Update to rebuild the opponent from the fresh "cell_enemy".
            mode_game_temp = 99;
        }
        else
        {
            ///// обновление сервера инфо для чемпиона

            for (int i = 0; i < match_cup_class.panel_match_cup.transform.childCount; i++)
            {
                // Cup list: each entry shows a caption and its reward from reward_cup[i].
                match_cup_class.panel_match_cup.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().text = Localization.text_cup[0]; // иконка места
                match_cup_class.panel_match_cup.transform.GetChild(i).GetChild(3).GetChild(1).GetComponent<Text>().text = "" + match_cup_class.reward_cup[i]; // иконка места
                match_cup_class.mode_cup_status_load = PlayerPrefs.GetInt("mode_cup_status_" + i); //какие уровни пройдены чемпионата
                // The first entry is always open; entry i opens once "mode_cup_status_<i>" is
                // nonzero. button_end_cup sets that key with the finished cup's number, and cup k
                // is list entry k - 1, so winning cup 1 opens the second entry.
                if ((match_cup_class.mode_cup_status_load == 0) & (i != 0))
                {
                    match_cup_class.panel_match_cup.transform.GetChild(i).GetChild(2).GetComponent<Image>().color = Color.black;
                    match_cup_class.panel_match_cup.transform.GetChild(i).GetComponent<Button>().enabled = false;
                }
                else
                {
                    match_cup_class.panel_match_cup.transform.GetChild(i).GetChild(2).GetComponent<Image>().color = Color.white;
                    match_cup_class.panel_match_cup.transform.GetChild(i).GetComponent<Button>().enabled = true;
                }
            }
        }

    }

    //обновление окна показа результатов в случае вылетания из турнира или закрытия игрока чампионата
    void status_stage_status()
    {
        // Status 0 for the current stage, while active_cup_finish is true, means the player's run
        // ended in that stage; the window opens once and the podium is taken from that round's
        // scores.
        match_cup_class.mode_cup_status_stage = PlayerPrefs.GetInt("mode_cup_status_stage");  //номер текущего кольца
        match_cup_class.mode_cup_status_stage_status = PlayerPrefs.GetInt("mode_cup_status_stage_status_" + match_cup_class.mode_cup_status_stage);  //номер текущего статуса кольца

        if (match_cup_class.mode_cup_status_stage_status == 0 & active_cup_finish)
        {

            if (match_cup_class.mode_cup_status_stage == 1)
            {
                // Ending with stage 1 means the player went out in the round of sixteen and is
                // shown as 16th. The coroutine reads n_place_player_1..3 only after its 3-second
                // wait, so computing them below this call still reaches it in time.
                StartCoroutine(cup_info_show(16));
                active_cup_finish = false;


                //1-е место
                n_place_player_1 = 0;
                int p_place_player_1 = 0;
                // First place takes the highest score with a strict comparison, so among tied
                // teams the earliest one wins.
                for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
                {
                    if (p_place_player_1 < match_cup_class.cup_commatd_score_1_8[i])
                    {
                        n_place_player_1 = match_cup_class.cup_commatd_1_8[i];
                        p_place_player_1 = match_cup_class.cup_commatd_score_1_8[i];
                    }
                }


                //2-е место
                int p_place_player_2 = 0;
                n_place_player_2 = 0;
                for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
                {
                    // Second place uses <= so among ties the last matching team wins, and it skips
                    // the team placed first and the player's team; third place also skips the team
                    // placed second. Example scores 7, 3, 9, 9: first is entrant 2, second entrant
                    // 3, third entrant 0.
                    if (p_place_player_2 <= match_cup_class.cup_commatd_score_1_8[i] & match_cup_class.cup_commatd_1_8[i] != n_place_player_1 & match_cup_class.cup_commatd_1_8[i] != match_cup_class.id_player_cup)
                    {
                        n_place_player_2 = match_cup_class.cup_commatd_1_8[i];
                        p_place_player_2 = match_cup_class.cup_commatd_score_1_8[i];
                    }
                }


                //3-е место
                int p_place_player_3 = 0;
                n_place_player_3 = 0;
                for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
                {
                    if (p_place_player_3 <= match_cup_class.cup_commatd_score_1_8[i] & match_cup_class.cup_commatd_1_8[i] != n_place_player_2 & match_cup_class.cup_commatd_1_8[i] != n_place_player_1 & match_cup_class.cup_commatd_1_8[i] != match_cup_class.id_player_cup)
                    {
                        n_place_player_3 = match_cup_class.cup_commatd_1_8[i];
                        p_place_player_3 = match_cup_class.cup_commatd_score_1_8[i];
                    }
                }

                //формат 1-е место - n_place_player_1
                // 2-е место  - n_place_player_2
                //3-е место -  n_place_player_3

            }
            if (match_cup_class.mode_cup_status_stage == 2)
            {
                // Ending with stage 2 means the player went out in the quarter-finals and is shown
                // as 8th; the podium uses the same three passes over the quarter-final scores.
                StartCoroutine(cup_info_show(8));
                active_cup_finish = false;

                //1-е место
                n_place_player_1 = 0;
                int p_place_player_1 = 0;
                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {
                    if (p_place_player_1 < match_cup_class.cup_commatd_score_1_4[i])
                    {
                        n_place_player_1 = match_cup_class.cup_commatd_1_4[i];
                        p_place_player_1 = match_cup_class.cup_commatd_score_1_4[i];
                    }
                }


                //2-е место
                int p_place_player_2 = 0;
                n_place_player_2 = 0;
                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {
                    if (p_place_player_2 <= match_cup_class.cup_commatd_score_1_4[i] & match_cup_class.cup_commatd_1_4[i] != n_place_player_1 & match_cup_class.cup_commatd_1_4[i] != match_cup_class.id_player_cup)
                    {
                        n_place_player_2 = match_cup_class.cup_commatd_1_4[i];
                        p_place_player_2 = match_cup_class.cup_commatd_score_1_4[i];
                    }
                }


                //3-е место
                int p_place_player_3 = 0;
                n_place_player_3 = 0;
                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {
                    if (p_place_player_3 <= match_cup_class.cup_commatd_score_1_4[i] & match_cup_class.cup_commatd_1_4[i] != n_place_player_2 & match_cup_class.cup_commatd_1_4[i] != n_place_player_1 & match_cup_class.cup_commatd_1_4[i] != match_cup_class.id_player_cup)
                    {
                        n_place_player_3 = match_cup_class.cup_commatd_1_4[i];
                        p_place_player_3 = match_cup_class.cup_commatd_score_1_4[i];
                    }
                }

                //формат 1-е место - n_place_player_1
                // 2-е место  - n_place_player_2
                //3-е место -  n_place_player_3

            }
        }


        // Stage 4 means the final and third-place match are recorded. The player's result comes
        // from whichever of those two pairs holds the cup team; this runs without checking the
        // stage status.
        if (match_cup_class.mode_cup_status_stage == 4)  // окно финал чемпионата
        {
            for (int i = 0; i < match_cup_class.cup_commatd_final.Length; i++)
            {
                //если убыл в чемпионат первой комнды
                if (match_cup_class.id_player_cup == match_cup_class.cup_commatd_final[i] & active_cup_finish)
                {
                    // An even slot wins when score 0 is greater than score 1, an odd slot when
                    // score 1 is greater; equal scores count as a loss. A win in the final gives
                    // place 1, a loss place 2.
                    if (i % 2 == 0)
                    {
                        if (match_cup_class.cup_commatd_score_final[0] > match_cup_class.cup_commatd_score_final[1])
                        {
                            StartCoroutine(cup_info_show(1));
                        }
                        else
                        {
                            StartCoroutine(cup_info_show(2));
                        }
                    }
                    else
                    {
                        if (match_cup_class.cup_commatd_score_final[1] > match_cup_class.cup_commatd_score_final[0])
                        {
                            StartCoroutine(cup_info_show(1));
                        }
                        else
                        {
                            StartCoroutine(cup_info_show(2));
                        }
                    }
                    active_cup_finish = false;
                }

                //если убыл в чемпионат 2-х комнды
                if (match_cup_class.id_player_cup == match_cup_class.cup_commatd_3rd_place[i] & active_cup_finish)
                {
                    // In the third-place match a win gives place 3 and a loss place 4.
                    if (i % 2 == 0)
                    {
                        if (match_cup_class.cup_commatd_score_3rd_place[0] > match_cup_class.cup_commatd_score_3rd_place[1])
                        {
                            StartCoroutine(cup_info_show(3));
                        }
                        else
                        {
                            StartCoroutine(cup_info_show(4));
                        }
                    }
                    else
                    {
                        if (match_cup_class.cup_commatd_score_3rd_place[1] > match_cup_class.cup_commatd_score_3rd_place[0])
                        {
                            StartCoroutine(cup_info_show(3));
                        }
                        else
                        {
                            StartCoroutine(cup_info_show(4));
                        }
                    }
                    active_cup_finish = false;
                }

            }


            //формат 1-е место - n_place_player_1
            // 2-е место  - n_place_player_2
            //3-е место -  n_place_player_3
            n_place_player_1 = 0;
            // The podium is taken from the two last matches: final winner first, final loser
            // second, third-place winner third, with equal scores going to slot 1.
            n_place_player_2 = 0;
            n_place_player_2 = 0;

            if (match_cup_class.cup_commatd_score_final[0] > match_cup_class.cup_commatd_score_final[1])
            {
                n_place_player_1 = match_cup_class.cup_commatd_final[0];
                n_place_player_2 = match_cup_class.cup_commatd_final[1];
            }
            else
            {
                n_place_player_1 = match_cup_class.cup_commatd_final[1];
                n_place_player_2 = match_cup_class.cup_commatd_final[0];
            }

            if (match_cup_class.cup_commatd_score_3rd_place[0] > match_cup_class.cup_commatd_score_3rd_place[1])
            {
                n_place_player_3 = match_cup_class.cup_commatd_3rd_place[0];
            }
            else
            {
                n_place_player_3 = match_cup_class.cup_commatd_3rd_place[1];
            }
        }
    }

    //запуск чемпионата
    void start_cup(int id_use)
    {
        // Mode 0 creates a new bracket: stage 0, the cup team in entrant 0, the other entrants
        // filled with team ids, all shuffled, every score reset to 99, the later-round cells
        // hidden, and the result drawn through result_cup.
        if (id_use == 0)// очистка данных при  новом запуске и создание игроков турнирной таблицы
        {
            PlayerPrefs.SetInt("mode_cup_status_stage", 0);
            int r_number = 0;
            for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
            {
                // Entrants 1 upward take ascending team ids, skipping the cup team, until the id
                // counter reaches the flag count minus one. With 12 flags and cup team 3, entrants
                // 1-10 get 0, 1, 2, 4, 5 … 10 and entrants 11-15 are drawn at random.
                if (i == 0)
                {
                    match_cup_class.cup_commatd_1_8[i] = match_cup_class.id_player_cup;
                }
                else
                {
                    if (r_number < Select_player_class.panel_flag.transform.childCount - 1)
                    {
                        if (match_cup_class.id_player_cup != r_number)
                        {
                            match_cup_class.cup_commatd_1_8[i] = r_number;
                            r_number++;
                        }
                        else
                        {
                            r_number = r_number + 1;
                            match_cup_class.cup_commatd_1_8[i] = r_number;
                            r_number++;
                        }

                    }
                    else
                    {
                        // Random fill avoids the cup team as in Update: team 0 draws from 1 up,
                        // the last team draws below itself, and a middle team redraws once,
                        // shifting a repeat up or down by a coin flip.
                        int random_command = 0;

                        if (match_cup_class.id_player_cup == 0)
                        {
                            random_command = UnityEngine.Random.Range(1, Select_player_class.panel_flag.transform.childCount);
                            match_cup_class.cup_commatd_1_8[i] = random_command;
                        }
                        else if (match_cup_class.id_player_cup == Select_player_class.panel_flag.transform.childCount - 1)
                        {
                            random_command = UnityEngine.Random.Range(0, Select_player_class.panel_flag.transform.childCount - 1);
                            match_cup_class.cup_commatd_1_8[i] = random_command;
                        }
                        else
                        {
                            random_command = UnityEngine.Random.Range(0, Select_player_class.panel_flag.transform.childCount);
                            if (random_command != match_cup_class.id_player_cup)
                            {
                                match_cup_class.cup_commatd_1_8[i] = random_command;
                            }
                            else
                            {
                                int p_random_command = UnityEngine.Random.Range(0, 2);

                                if (p_random_command == 0)
                                {
                                    random_command = random_command + 1;
                                }
                                else
                                {
                                    random_command = random_command - 1;
                                }
                                match_cup_class.cup_commatd_1_8[i] = random_command;

                            }
                        }
                    }
                }
            }

            //перемешивание списка команд cup_commatd_1_8

            for (int i = 1; i < match_cup_class.cup_commatd_1_8.Length; i++) // игрок назодистяс под номером 0
            {
                // Each entrant from 1 upward swaps with an entrant picked from the whole range
                // 0-15. result_cup later finds the player's entrant by team id, so its position
                // after shuffling does not matter.
                int temp = match_cup_class.cup_commatd_1_8[i];
                int randomIndex = UnityEngine.Random.Range(0, match_cup_class.cup_commatd_1_8.Length);
                match_cup_class.cup_commatd_1_8[i] = match_cup_class.cup_commatd_1_8[randomIndex];
                match_cup_class.cup_commatd_1_8[randomIndex] = temp;
            }

            //Создание соперников и чистки полей слния
            for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
            {
                // Teams are saved per entrant, and 99 marks a score as not yet played;
                // start_cup(1) replaces only 99s with random results, leaving scores already
                // recorded.
                PlayerPrefs.SetInt("cup_commatd_1_8_" + i, match_cup_class.cup_commatd_1_8[i]);

                match_cup_class.cup_commatd_score_1_8[i] = 99;
                PlayerPrefs.SetInt("cup_commatd_score_1_8_" + i, match_cup_class.cup_commatd_score_1_8[i]);

                // The bounds follow the cell counts: 8 first-round cells, 4 quarter-final, 2
                // semi-final, and one each for the final and third place. The first-round flags
                // stay visible, while later cells hide both their flags and score.
                if (i < match_cup_class.cup_commatd_score_1_4.Length)
                {
                    match_cup_class.obj_1_8[i].transform.GetChild(1).gameObject.SetActive(false); // отображение  счета
                    match_cup_class.cup_commatd_score_1_4[i] = 99;
                    PlayerPrefs.SetInt("cup_commatd_score_1_4_" + i, match_cup_class.cup_commatd_score_1_4[i]);
                }

                if (i < match_cup_class.cup_commatd_score_1_2.Length)
                {
                    match_cup_class.obj_1_4[i].transform.GetChild(0).gameObject.SetActive(false);
                    match_cup_class.obj_1_4[i].transform.GetChild(1).gameObject.SetActive(false); // отображение  счета
                    match_cup_class.cup_commatd_score_1_2[i] = 99;
                    PlayerPrefs.SetInt("cup_commatd_score_1_2_" + i, match_cup_class.cup_commatd_score_1_2[i]);
                }
                if (i < match_cup_class.cup_commatd_final.Length)
                {
                    match_cup_class.obj_1_2[i].transform.GetChild(0).gameObject.SetActive(false);
                    match_cup_class.obj_1_2[i].transform.GetChild(1).gameObject.SetActive(false); // отображение  счета
                    match_cup_class.cup_commatd_score_final[i] = 99;
                    PlayerPrefs.SetInt("cup_commatd_score_final_" + i, match_cup_class.cup_commatd_score_final[i]);
                    match_cup_class.cup_commatd_score_3rd_place[i] = 99;
                    PlayerPrefs.SetInt("cup_commatd_score_3rd_place_" + i, match_cup_class.cup_commatd_score_3rd_place[i]);
                }

                if (i == 0)
                {
                    match_cup_class.obj_final[i].transform.GetChild(0).gameObject.SetActive(false);
                    match_cup_class.obj_final[i].transform.GetChild(1).gameObject.SetActive(false); // отображение  счета
                    match_cup_class.obj_3rd_place[i].transform.GetChild(0).gameObject.SetActive(false);
                    match_cup_class.obj_3rd_place[i].transform.GetChild(1).gameObject.SetActive(false); // отображение  счета
                }

            }

            // Reloads what was just saved so the bracket is drawn and the player's first cell and
            // "cell_enemy" are set.
            result_cup();

            mode_game_temp = 99;//запуск вывода комманды соперника в случае следующего окна

        }

        //проверка 1-го часовиз 8-и игра
        if (id_use == 1)
        {
            // Mode 1 replays the bracket up to the saved stage. For each finished round it fills
            // scores still at 99 with a random value from 0 to 9, saves them, breaks ties, moves
            // winners into the next round's array, and draws scores and next-round flags.
            if (match_cup_class.mode_cup_status_stage >= 1)
            {
                //генерация результатов
                for (int i = 0; i < match_cup_class.cup_commatd_1_8.Length; i++)
                {
                    if (match_cup_class.cup_commatd_score_1_8[i] == 99)
                    {
                        int random_player_go = UnityEngine.Random.Range(0, 10);
                        match_cup_class.cup_commatd_score_1_8[i] = random_player_go;
                        PlayerPrefs.SetInt("cup_commatd_score_1_8_" + i, match_cup_class.cup_commatd_score_1_8[i]);
                    }
                }

                //записываем победителей в массив 1/4

                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {

                    // A tie gets one point added to a random side and both scores are saved.
                    // Because later rounds are rebuilt from saved scores on every load, saving the
                    // tiebreak keeps the same winner each time. Example: 4-4 with coin 1 becomes
                    // 4-5, so entrant 2i + 1 advances.
                    if (match_cup_class.cup_commatd_score_1_8[i * 2] == match_cup_class.cup_commatd_score_1_8[(i * 2) + 1])
                    {

                        int random_if_go = UnityEngine.Random.Range(0, 2);

                        if (random_if_go == 0)
                        {
                            match_cup_class.cup_commatd_score_1_8[i * 2]++;
                        }
                        else
                        {
                            match_cup_class.cup_commatd_score_1_8[(i * 2) + 1]++;
                        }

                        PlayerPrefs.SetInt("cup_commatd_score_1_8_" + (i * 2), match_cup_class.cup_commatd_score_1_8[i * 2]);
                        PlayerPrefs.SetInt("cup_commatd_score_1_8_" + ((i * 2) + 1), match_cup_class.cup_commatd_score_1_8[(i * 2) + 1]);
                    }

                    // The higher score advances into quarter-final slot i, so first-round pair i
                    // feeds quarter-final entrant i.
                    if (match_cup_class.cup_commatd_score_1_8[i * 2] > match_cup_class.cup_commatd_score_1_8[(i * 2) + 1])
                    {
                        match_cup_class.cup_commatd_1_4[i] = match_cup_class.cup_commatd_1_8[i * 2];

                    }
                    else
                    {
                        match_cup_class.cup_commatd_1_4[i] = match_cup_class.cup_commatd_1_8[(i * 2) + 1];
                    }

                }


                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {
                    match_cup_class.obj_1_8[i].transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_1_8[i * 2]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_1_8[i].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_1_8[(i * 2) + 1]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_1_8[i].transform.GetChild(1).gameObject.SetActive(true); // отображение  счета

                    ////обновление информации
                    if (i < 4)
                    {
                        // Quarter-final cell i holds entrants 2i and 2i + 1 and its flags are
                        // revealed here.
                        match_cup_class.obj_1_4[i].transform.GetChild(0).gameObject.SetActive(true); // отображение  спрайтов
                        match_cup_class.obj_1_4[i].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_1_4[i * 2]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4    
                        match_cup_class.obj_1_4[i].transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_1_4[(i * 2) + 1]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4                   
                    }

                    //подсветка кнопки

                    if (match_cup_class.mode_cup_status_stage == 1 & match_cup_class.id_player_cup == match_cup_class.cup_commatd_1_4[i])
                    {
                        // When the player has just reached the quarter-finals (stage 1) its cell
                        // turns green and its slot and opponent slot are saved as in result_cup,
                        // now counted in the quarter-final array.
                        match_cup_class.obj_1_4[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = Color.green;

                        PlayerPrefs.SetInt("cell_player", i);
                        PlayerPrefs.SetInt("cell_enemy", (i % 2 == 0) ? i + 1 : i - 1);
                    }

                }
            }

            //проверка 2-го часовиз 4-и игра
            if (match_cup_class.mode_cup_status_stage >= 2)
            {

                //генерация результатов
                for (int i = 0; i < match_cup_class.cup_commatd_1_4.Length; i++)
                {
                    // Same simulation one round later: unplayed quarter-final scores get random
                    // values, ties are broken and saved, and winners fill the semi-final array.
                    if (match_cup_class.cup_commatd_score_1_4[i] == 99)
                    {
                        int random_player_go = UnityEngine.Random.Range(0, 10);
                        match_cup_class.cup_commatd_score_1_4[i] = random_player_go;
                        PlayerPrefs.SetInt("cup_commatd_score_1_4_" + i, match_cup_class.cup_commatd_score_1_4[i]);
                    }
                }


                //записываем победителей в массив 1/2

                for (int i = 0; i < match_cup_class.cup_commatd_1_2.Length; i++)
                {

                    if (match_cup_class.cup_commatd_score_1_4[i * 2] == match_cup_class.cup_commatd_score_1_4[(i * 2) + 1])
                    {

                        int random_if_go = UnityEngine.Random.Range(0, 2);

                        if (random_if_go == 0)
                        {
                            match_cup_class.cup_commatd_score_1_4[i * 2]++;
                        }
                        else
                        {
                            match_cup_class.cup_commatd_score_1_4[(i * 2) + 1]++;
                        }

                        PlayerPrefs.SetInt("cup_commatd_score_1_4_" + (i * 2), match_cup_class.cup_commatd_score_1_4[i * 2]);
                        PlayerPrefs.SetInt("cup_commatd_score_1_4_" + ((i * 2) + 1), match_cup_class.cup_commatd_score_1_4[(i * 2) + 1]);
                    }

                    if (match_cup_class.cup_commatd_score_1_4[i * 2] > match_cup_class.cup_commatd_score_1_4[(i * 2) + 1])
                    {
                        match_cup_class.cup_commatd_1_2[i] = match_cup_class.cup_commatd_1_4[i * 2];

                    }
                    else
                    {
                        match_cup_class.cup_commatd_1_2[i] = match_cup_class.cup_commatd_1_4[(i * 2) + 1];
                    }

                }


                for (int i = 0; i < match_cup_class.cup_commatd_1_2.Length; i++)
                {
                    match_cup_class.obj_1_4[i].transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_1_4[i * 2]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_1_4[i].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_1_4[(i * 2) + 1]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_1_4[i].transform.GetChild(1).gameObject.SetActive(true); // отображение  счета

                    ////обновление информации
                    if (i < 2)
                    {
                        match_cup_class.obj_1_2[i].transform.GetChild(0).gameObject.SetActive(true); // отображение  спрайтов
                        match_cup_class.obj_1_2[i].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_1_2[i * 2]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4    
                        match_cup_class.obj_1_2[i].transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_1_2[(i * 2) + 1]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4                   
                    }

                    //подсветка кнопки

                    if (match_cup_class.mode_cup_status_stage == 2 & match_cup_class.id_player_cup == match_cup_class.cup_commatd_1_2[i])
                    {
                        // At stage 2 the player's semi-final cell is marked and its slots are
                        // saved.
                        match_cup_class.obj_1_2[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = Color.green;

                        PlayerPrefs.SetInt("cell_player", i);
                        PlayerPrefs.SetInt("cell_enemy", (i % 2 == 0) ? i + 1 : i - 1);
                    }

                }

            }

            //проверка 3-го часовиз 2-и игра
            if (match_cup_class.mode_cup_status_stage >= 3)
            {

                //генерация результатов
                for (int i = 0; i < match_cup_class.cup_commatd_1_2.Length; i++)
                {
                    // Unplayed semi-final scores are filled the same way.
                    if (match_cup_class.cup_commatd_score_1_2[i] == 99) 
                    {
                        int random_player_go = UnityEngine.Random.Range(0, 10);
                        match_cup_class.cup_commatd_score_1_2[i] = random_player_go;
                        PlayerPrefs.SetInt("cup_commatd_score_1_2_" + i, match_cup_class.cup_commatd_score_1_2[i]);

                    }
                }



                //записываем победителей в массив 1-9 место

                for (int i = 0; i < match_cup_class.cup_commatd_1_2.Length; i++)
                {
                    // Each semi-final sends its winner to final slot i and its loser to
                    // third-place slot i, so the two losers meet for third place.
                    if (i < 2)
                    {
                        if (match_cup_class.cup_commatd_score_1_2[i * 2] == match_cup_class.cup_commatd_score_1_2[(i * 2) + 1])
                        {

                            int random_if_go = UnityEngine.Random.Range(0, 2);

                            if (random_if_go == 0)
                            {
                                match_cup_class.cup_commatd_score_1_2[i * 2]++;
                            }
                            else
                            {
                                match_cup_class.cup_commatd_score_1_2[(i * 2) + 1]++;
                            }

                            PlayerPrefs.SetInt("cup_commatd_score_1_2_" + (i * 2), match_cup_class.cup_commatd_score_1_2[i * 2]);
                            PlayerPrefs.SetInt("cup_commatd_score_1_2_" + ((i * 2) + 1), match_cup_class.cup_commatd_score_1_2[(i * 2) + 1]);
                        }

                        if (match_cup_class.cup_commatd_score_1_2[i * 2] > match_cup_class.cup_commatd_score_1_2[(i * 2) + 1])
                        {
                            match_cup_class.cup_commatd_final[i] = match_cup_class.cup_commatd_1_2[i * 2];
                            match_cup_class.cup_commatd_3rd_place[i] = match_cup_class.cup_commatd_1_2[(i * 2) + 1];
                        }
                        else
                        {
                            match_cup_class.cup_commatd_final[i] = match_cup_class.cup_commatd_1_2[(i * 2) + 1];
                            match_cup_class.cup_commatd_3rd_place[i] = match_cup_class.cup_commatd_1_2[i * 2];
                        }
                    }
                }


                // обновление локации

                for (int i = 0; i < match_cup_class.cup_commatd_final.Length; i++)
                {
                    // Semi-final scores are shown, and the final and third-place cells get their
                    // two flags each.
                    match_cup_class.obj_1_2[i].transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_1_2[i * 2]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_1_2[i].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_1_2[(i * 2) + 1]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_1_2[i].transform.GetChild(1).gameObject.SetActive(true); // отображение  счета

                    ////обновление информации
                    if (i == 0)
                    {
                        //финал игра

                        match_cup_class.obj_final[i].transform.GetChild(0).gameObject.SetActive(true); // отображение  спрайтов
                        match_cup_class.obj_final[i].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_final[i * 2]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4    
                        match_cup_class.obj_final[i].transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_final[(i * 2) + 1]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4                   

                        //3-е место игра

                        match_cup_class.obj_3rd_place[i].transform.GetChild(0).gameObject.SetActive(true); // отображение  спрайтов
                        match_cup_class.obj_3rd_place[i].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_3rd_place[i * 2]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4    
                        match_cup_class.obj_3rd_place[i].transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.cup_commatd_3rd_place[(i * 2) + 1]).GetComponent<Image>().sprite;  // обновляем спрайты сервера инфо 1/4         
                    }


                    //подсветка кнопки

                    if (match_cup_class.mode_cup_status_stage >= 3 & match_cup_class.id_player_cup == match_cup_class.cup_commatd_final[i])  // кнопка финала
                    {
                        // The player may be in either last match; a green mark and the saved slots
                        // go to the one that holds the cup team.
                        match_cup_class.obj_final[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = Color.green;

                        PlayerPrefs.SetInt("cell_player", i);
                        PlayerPrefs.SetInt("cell_enemy", (i % 2 == 0) ? i + 1 : i - 1);
                    }

                    if (match_cup_class.mode_cup_status_stage >= 3 & match_cup_class.id_player_cup == match_cup_class.cup_commatd_3rd_place[i])  // кнопка 3-го место
                    {
                        match_cup_class.obj_3rd_place[(int)Mathf.Round(i / 2)].transform.GetComponent<Image>().color = Color.green;

                        PlayerPrefs.SetInt("cell_player", i);
                        PlayerPrefs.SetInt("cell_enemy", (i % 2 == 0) ? i + 1 : i - 1);
                    }

                }
            }

            //проверка 4-го 4-го часовиз 1-и игра
            if (match_cup_class.mode_cup_status_stage >= 4)
            {

                //генерация результатов
                for (int i = 0; i < match_cup_class.cup_commatd_final.Length; i++)
                {
                    // At stage 4 the unplayed scores are filled for the final when the stage-3
                    // status is 0 and for the third-place match otherwise, leaving any recorded
                    // score untouched.
                    if (PlayerPrefs.GetInt("mode_cup_status_stage_status_3") == 0)
                    {
                        if (match_cup_class.cup_commatd_score_final[i] == 99)
                        {
                            int random_player_go = UnityEngine.Random.Range(0, 10);
                            match_cup_class.cup_commatd_score_final[i] = random_player_go;
                            PlayerPrefs.SetInt("cup_commatd_score_final_" + i, match_cup_class.cup_commatd_score_final[i]);
                        }
                    }
                    else
                    {
                        if (match_cup_class.cup_commatd_score_3rd_place[i] == 99)
                        {
                            int random_player_go = UnityEngine.Random.Range(0, 10);
                            match_cup_class.cup_commatd_score_3rd_place[i] = random_player_go;
                            PlayerPrefs.SetInt("cup_commatd_score_3rd_place_" + i, match_cup_class.cup_commatd_score_3rd_place[i]);
                        }
                    }
                }

                ////обновление информации финал
                {
                    // Both last matches show their scores, including any still at 99.
                    match_cup_class.obj_final[0].transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_final[0]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_final[0].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_final[1]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_final[0].transform.GetChild(1).gameObject.SetActive(true); // отображение  счета

                    //3-е ваместо

                    match_cup_class.obj_3rd_place[0].transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_3rd_place[0]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_3rd_place[0].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "" + match_cup_class.cup_commatd_score_3rd_place[1]; // обновляем счет 1/8 первый соперник
                    match_cup_class.obj_3rd_place[0].transform.GetChild(1).gameObject.SetActive(true); // отображение  счета
                }

            }
        }
    }

    //возврат в меню из окна завршения чемпионата
    public void button_end_cup()
    {
        // Closes a finished cup: first place opens the next cup in the list, the reward is added
        // and saved, the podium is hidden, "cup_start" is cleared, the player returns to the start
        // point in its idle animation, and the front menu returns.
        if (n_place_player == 1)
        {
            PlayerPrefs.SetInt("mode_cup_status_" + PlayerPrefs.GetInt("cup_start"), 1);
        }
        pl_money += add_money_level_cup;
        PlayerPrefs.SetInt("pl_money", pl_money);  //сохраняем в боевой прайс


        // Each podium figure is the grandparent of its body renderer, so these lines hide whole
        // figures.
        match_cup_class.cup_Character_body[0].transform.parent.parent.gameObject.SetActive(false);
        match_cup_class.cup_Character_body[1].transform.parent.parent.gameObject.SetActive(false);
        match_cup_class.cup_Character_body[2].transform.parent.parent.gameObject.SetActive(false);

        PlayerPrefs.SetInt("cup_start", 0);

        //персонаж анимация
        Character_1_Animator.Play("Idle");
        // Placed directly instead of walked, because pos_Character_anim_1 was left at 99 by
        // cup_info_show.
        Character_anim_1.transform.position = points_Character_anim[0].position;

        match_cup.SetActive(false);
        cup_final.SetActive(false);
        pred_menu.SetActive(true);
        top_panel.SetActive(false);
        Match_cup_final.SetActive(false);

        //сброс уровня игры чемпионата
        result_cup();

    }

    //окно показа результатов в случае вылетания из турнира или закрытия игрока чампионата
    IEnumerator cup_info_show(int number_place_PLAYER)
    {


        // Coroutine for the results window: the bracket's next and back buttons are hidden for 3
        // seconds so the window cannot be skipped, then the place, reward and podium are shown.
        // number_place_PLAYER is 1 to 4, 8 or 16 as passed by status_stage_status.
        match_cup_class.button_next.SetActive(false);
        match_cup_class.button_back.SetActive(false);

        yield return new WaitForSeconds(3f);

        //обновление только для размещение игрока в самом конце
        n_place_player = number_place_PLAYER; // позиция игрока
        // Saved so button_end_cup can tell whether the cup was won.
        select_cup.SetActive(false);
        cup_info.SetActive(false);

        match_cup_class.button_next.SetActive(true);
        match_cup_class.button_back.SetActive(true);

        top_panel.SetActive(true);
        // Suffix by place: 1 "-st", 2 "-nd", 3 "-rd", anything else "-th", so 16 reads "16-th
        // Place!".
        Text_place.text = number_place_PLAYER + ((number_place_PLAYER == 1) ? "-st" : (number_place_PLAYER == 2) ? "-nd" : (number_place_PLAYER == 3) ? "-rd" : "-th") + " " + "Place!";//3,2,1,



        //добавление соперников
        match_cup_class.cup_Character_body[0].transform.parent.parent.gameObject.SetActive((number_place_PLAYER == 1) ? false : true);
        // The podium figure for the player's own place is hidden because the player's character
        // stands there instead.
        match_cup_class.cup_Character_body[1].transform.parent.parent.gameObject.SetActive((number_place_PLAYER == 2) ? false : true);
        match_cup_class.cup_Character_body[2].transform.parent.parent.gameObject.SetActive((number_place_PLAYER == 3) ? false : true);

        if (number_place_PLAYER < 4)
        {
            // For places 1-3 the player's flag goes on its podium slot and the reward is the
            // chosen cup's reward divided by the place with integer division: 1000 for third place
            // gives 333. Places from 4 on show 0.
            match_cup_class.finish_glag[number_place_PLAYER - 1].sprite = Select_player_class.panel_flag.transform.GetChild(match_cup_class.id_player_cup).GetComponent<Image>().sprite; // устанока спрайта игрока
            add_money_level_cup = match_cup_class.reward_cup[PlayerPrefs.GetInt("cup_start") - 1] / number_place_PLAYER; // добавление денег за первое место
            match_cup_class.Text_reward_money_cup.text = "" + add_money_level_cup;
        }
        else
        {
            match_cup_class.Text_reward_money_cup.text = "0";
        }
        if (n_place_player != 1)
        {
            // Every podium slot not held by the player gets the sprites and flag of the team
            // status_stage_status placed there.
            match_cup_class.cup_Character_body[0].sprite = player_sprite.Body[n_place_player_1];
            match_cup_class.cup_Character_head[0].sprite = player_sprite.Head[n_place_player_1];
            match_cup_class.cup_Character_left_hand[0].sprite = player_sprite.LeftHand[n_place_player_1];
            match_cup_class.cup_Character_right_hand[0].sprite = player_sprite.RightHand[n_place_player_1];
            match_cup_class.cup_Character_left_shoes[0].sprite = player_sprite.LeftShoes[n_place_player_1];
            match_cup_class.cup_Character_right_shoes[0].sprite = player_sprite.RightShoes[n_place_player_1];
            match_cup_class.finish_glag[0].sprite = Select_player_class.panel_flag.transform.GetChild(n_place_player_1).GetComponent<Image>().sprite; // установование спрайта
        }
        if (n_place_player != 2)
        {
            match_cup_class.cup_Character_body[1].sprite = player_sprite.Body[n_place_player_2];
            match_cup_class.cup_Character_head[1].sprite = player_sprite.Head[n_place_player_2];
            match_cup_class.cup_Character_left_hand[1].sprite = player_sprite.LeftHand[n_place_player_2];
            match_cup_class.cup_Character_right_hand[1].sprite = player_sprite.RightHand[n_place_player_2];
            match_cup_class.cup_Character_left_shoes[1].sprite = player_sprite.LeftShoes[n_place_player_2];
            match_cup_class.cup_Character_right_shoes[1].sprite = player_sprite.RightShoes[n_place_player_2];
            match_cup_class.finish_glag[1].sprite = Select_player_class.panel_flag.transform.GetChild(n_place_player_2).GetComponent<Image>().sprite; // установование спрайта
        }
        if (n_place_player != 3)
        {
            match_cup_class.cup_Character_body[2].sprite = player_sprite.Body[n_place_player_3];
            match_cup_class.cup_Character_head[2].sprite = player_sprite.Head[n_place_player_3];
            match_cup_class.cup_Character_left_hand[2].sprite = player_sprite.LeftHand[n_place_player_3];
            match_cup_class.cup_Character_right_hand[2].sprite = player_sprite.RightHand[n_place_player_3];
            match_cup_class.cup_Character_left_shoes[2].sprite = player_sprite.LeftShoes[n_place_player_3];
            match_cup_class.cup_Character_right_shoes[2].sprite = player_sprite.RightShoes[n_place_player_3];
            match_cup_class.finish_glag[2].sprite = Select_player_class.panel_flag.transform.GetChild(n_place_player_3).GetComponent<Image>().sprite; // установование спрайта
        }

        //ставим перса на пьедестал анимация
        pos_Character_anim_1 = 99;
        // Stopping movement with state 99 keeps move_character from dragging the player off the
        // podium. Places from 4 on all use pedestal index 3.
        Character_1_Animator.SetInteger("move", 0);
        Character_1_Animator.Play("Action");
        Character_anim_1.transform.position = point_pedestal[(number_place_PLAYER >= 4) ? 3 : number_place_PLAYER - 1].transform.position;
        Character_anim_1.transform.rotation = Quaternion.Euler(0, 0, 0);

        cup_final.SetActive(true);
        Match_cup_final.SetActive(true);
    }
}
