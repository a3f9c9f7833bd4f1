/*
 * Runs the in-game HUD: a shoot button, turn and ball-group indicators, the bar of pocketed balls,
 * and popups built from Resources prefabs under the UIRoot. While the shoot button is held, a
 * power value swings between 0 and 1.5 and is copied into WhiteBall.cuestr each frame; releasing
 * it fires the shot. The cue's MeshRenderer works as a gate: releasing hides it, and shoot presses
 * are ignored while it is hidden. The static isPaused flag is shared with the pause menu's
 * buttons, which clear it. The flag also stops Escape from opening a second pause menu.
 */
using UnityEngine;
using System.Collections;

public class GamePlay_UIController : MonoBehaviour {

    public UISlider _shootSpeedSlider;
   
    
    /// <summary>
    /// isBtnPressed is true between a counted press and its release; isUp is the direction
    /// sliderVal moves while charging.
    /// </summary>
    bool isBtnPressed,isUp;
    /// <summary>
    /// Charge level, kept near 0 to 1.5 by Update and reset to 0 0.1 s after a release.
    /// </summary>
    float sliderVal;
    /// <summary>
    /// Static so the pause-menu buttons in another component can clear it. Start resets it because
    /// statics survive scene reloads.
    /// </summary>
    public static bool isPaused = false;
    public GameObject[] turn_playerNo;
    public GameObject[] yourBallsType; 
    public GameObject[] _displayBalls;

    public GameObject _cue;
    WhiteBall _refWhiteBall;
    public GoogleAnalyticsV4 ref_GoogleAnalyticsV4;


	void Start () {

        ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
		isPaused = false;
		if(FindObjectOfType<WhiteBall>())
			_refWhiteBall = FindObjectOfType<WhiteBall>();

        // The cue's MeshRenderer is later read and toggled to decide whether a shot may start.
        _cue = GameObject.FindGameObjectWithTag("Cue");
	}
	
    /// <summary>
    /// Index 0 is never touched. For num 2 with three entries, entry 1 is hidden and entry 2 shown.
    /// A num outside 1 to Length-1 hides every entry from 1 on.
    /// </summary>
    public void DisplayPlayerNumberTurn(int num)
    {
        for (int i = 1; i < turn_playerNo.Length; i++)
        {
            if (i == num)
            {
                turn_playerNo[i].SetActive(true);
            }
            else
            {
                turn_playerNo[i].SetActive(false);
            }
        }
    }

    public void HidePlayerNumberTurn()
    {
        for (int i = 1; i < turn_playerNo.Length; i++)
        {
            turn_playerNo[i].SetActive(false);
        }
    }

    /// <summary>
    /// ballNumber indexes _displayBalls directly. The ball's scale tween plays, and the ball is
    /// hidden one second later.
    /// </summary>
    public void DispalyBarBallsController(int ballNumber)
    {
        _displayBalls[ballNumber].GetComponent<TweenScale>().enabled = true;
        StartCoroutine(BarBallsHider(ballNumber));
    }

    IEnumerator BarBallsHider(int ballNumber)
    {
        yield return new WaitForSeconds(1f);
        _displayBalls[ballNumber].gameObject.SetActive(false);
    }
    /// <summary>
    /// Starts at index 1 like the turn indicators, so _displayBalls[0] keeps its current state.
    /// </summary>
    public void ResetAllBallsVisible()
    {
        for (int i = 1; i < _displayBalls.Length; i++)
        {
            _displayBalls[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// yourBallsType needs at least three entries. Index 0 is shown here, 1 by YouAreStrippedBalls
    /// and 2 by LastBall_8_Ball, with the others hidden; DisableAllTypes hides all three.
    /// </summary>
    public void YouAreFullBalls()
    {
        yourBallsType[0].SetActive(true);
        yourBallsType[1].SetActive(false);
        yourBallsType[2].SetActive(false);
    }

    public void YouAreStrippedBalls()
    {
        yourBallsType[0].SetActive(false);
        yourBallsType[1].SetActive(true);
        yourBallsType[2].SetActive(false);
    }

    public void LastBall_8_Ball()
    {
        yourBallsType[0].SetActive(false);
        yourBallsType[1].SetActive(false);
        yourBallsType[2].SetActive(true);
    }

    public void DisableAllTypes()
    {
        yourBallsType[0].SetActive(false);
        yourBallsType[1].SetActive(false);
        yourBallsType[2].SetActive(false);
    }

    public void PauseBtnPressed()
    {
        isPaused = true;
        GameObject pauseMenu = Instantiate(Resources.Load("UI/PauseMenu"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
        // Reparenting keeps the world transform, so local position and scale are reset right after
        // to centre the menu at unit scale. The popups below follow the same steps.
        pauseMenu.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
        pauseMenu.transform.localPosition = new Vector3(0f, 0f, 0f);
        pauseMenu.transform.localScale = new Vector3(1f, 1f, 1f);

        if (ref_GoogleAnalyticsV4 == null)
        {
            ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
        }
        if (ref_GoogleAnalyticsV4 != null)
        {
            ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_GamePaused");
            ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_GamePaused").SetEventAction("RealSnookerBilliardPoolPro_V2_GamePaused"));
        }
    }

    /// <summary>
    /// Ignored while the cue is hidden, which ShootBtnReleased and DoubleShoot cause. When no cue
    /// object was found, this check is skipped.
    /// </summary>
    public void ShootBtnPressed()
    {
        if (_cue != null)
        {
            if (_cue.gameObject.GetComponent<MeshRenderer>().enabled == false)
                return;
        }
        isBtnPressed = true;
        if (_refWhiteBall != null)
        {
            _refWhiteBall.Force();
        }
    }

    public void ShootBtnReleased()
    {
        if (_cue != null)
        {
            if (_cue.gameObject.GetComponent<MeshRenderer>().enabled == false)
                return;
        }
        isBtnPressed = false;
        // With a white ball present, the cue is hidden and the shot is applied now and again 0.1 s
        // later through DoubleShoot. CancelInvoke first keeps at most one repeat pending.
        if (_refWhiteBall != null)
        {
            _cue.gameObject.GetComponent<MeshRenderer>().enabled = false;
            _refWhiteBall.FixedUpdateShoot();
            CancelInvoke("DoubleShoot");
            Invoke("DoubleShoot", 0.1f);
        }
        // sliderVal, and so the power bar, keeps its released value for 0.1 s before dropping to
        // 0.
        CancelInvoke("ResetTheWhiteBallSpeed");
        Invoke("ResetTheWhiteBallSpeed", 0.1f);
    }

    void ResetTheWhiteBallSpeed()
    {
        sliderVal = 0f;
    }
    void DoubleShoot()
    {
        _cue.gameObject.GetComponent<MeshRenderer>().enabled = false;
        _refWhiteBall.FixedUpdateShoot();
    }

    public void FoulPopUp()
    {
        GameObject foulpopUp = Instantiate(Resources.Load("UI/FoulPopUp"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
        foulpopUp.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
        foulpopUp.transform.localPosition = new Vector3(0f, 52.67f, 0f);
        foulpopUp.transform.localPosition = new Vector3(0f, 0f, 0f);
        foulpopUp.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void BallInHandPopUp()
    {
        GameObject ballInHandPopUp = Instantiate(Resources.Load("UI/BallsInHandPopUp"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
        ballInHandPopUp.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
        ballInHandPopUp.transform.localPosition = new Vector3(0f, -30.76f, 0f);
        ballInHandPopUp.transform.localPosition = new Vector3(0f, 0f, 0f);
        ballInHandPopUp.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void WiningPlayerStatus(int playerWins)
    {
        // With _PlayerNos fixed at 1, this marks one-player mode and schedules GameOverUI 1.32 s
        // later. It returns before the winning-status popup code below.
        int _PlayerNos = 1;//for disableing multiplayer menu
        ModeSelection.is_Oneplayer = (_PlayerNos == 2) ? false : true;
        if (_PlayerNos == 1)
        {
            CancelInvoke("GameOverUI");
            Invoke("GameOverUI", 1.32f);
            return;
        }
        GameObject winningStatus = Instantiate(Resources.Load("UI/WiningStatus"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
        winningStatus.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
        winningStatus.transform.localPosition = new Vector3(0f, 0f, 0f);
        // Scaled to about 0.175 of the prefab's size and removed after 1.25 s, shortly before
        // GameOverUI appears at 1.32 s.
        winningStatus.transform.localScale = new Vector3(0.1749716f, 0.1749716f, 0.1749716f);
        winningStatus.GetComponent<WinningStatus>().DisplayPlayerWinnings(playerWins);
        Destroy(winningStatus.gameObject, 1.25f);
        CancelInvoke("GameOverUI");
        Invoke("GameOverUI", 1.32f);
    }

    /// <summary>
    /// Public, but also reached by name through Invoke, so renaming it would stop those scheduled
    /// calls.
    /// </summary>
    public void GameOverUI()
    {
        GameObject gameOverMenu = Instantiate(Resources.Load("UI/GameOverMenu"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
        gameOverMenu.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
        gameOverMenu.transform.localPosition = new Vector3(0f, 0f, 0f);
        gameOverMenu.transform.localScale = new Vector3(1f, 1f, 1f);

        if (ref_GoogleAnalyticsV4 == null)
        {
            ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
        }
        if (ref_GoogleAnalyticsV4 != null)
        {
            ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_GameOver");
            ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_GameOver").SetEventAction("RealSnookerBilliardPoolPro_V2_GameOver"));
        }
    }
 
    /// <summary>
    /// While the button is held, sliderVal rises at 1 per second up to 1.5, then falls back to 0,
    /// and repeats. cuestr is the value from before this frame's step times 450, rounded. Example:
    /// 0.5 s into a rise, sliderVal is about 0.5, cuestr 225 and the slider shows 0.33. At the top,
    /// cuestr is about 675. A press from 0 while isUp is false flips direction on its first frame,
    /// so it starts rising.
    /// </summary>
    void Update()
    {
        if (isBtnPressed)
        {
            if (_refWhiteBall != null)
            {
                _refWhiteBall.cuestr = Mathf.RoundToInt(sliderVal * 450);
            }
            if (isUp)
            {
                if (sliderVal < 1.5f)
                {
                    sliderVal += Time.deltaTime;
                }
                else
                {
                    isUp = false;
                }
                // cueTransfromX is -0.15 while power rises, 0.15 while it falls and 0 when the
                // button is not held.
                _refWhiteBall.cueTransfromX = -0.15f;
            }
            else if (!isUp)
            {
                if (sliderVal > 0f)
                {
                    sliderVal -= Time.deltaTime;
                }
                else
                {
                    isUp = true;
                }
                _refWhiteBall.cueTransfromX = 0.15f;
            }

        }
        else
        {
            _refWhiteBall.cueTransfromX = 0f;
        }
        
        // Maps 0 to 1.5 onto the slider's 0 to 1 range, every frame, even when not charging.
        _shootSpeedSlider.value = sliderVal / 1.5f;



        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Stops repeated Escape presses from stacking pause menus until a pause-menu button
            // clears the flag.
            if (isPaused)
            {
                return;
            }
            isPaused = true;

            GameObject pauseMenu = Instantiate(Resources.Load("UI/PauseMenu"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
            pauseMenu.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
            pauseMenu.transform.localPosition = new Vector3(0f, 0f, 0f);
            pauseMenu.transform.localScale = new Vector3(1f, 1f, 1f);

            if (ref_GoogleAnalyticsV4 == null)
            {
                ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
            }
            if (ref_GoogleAnalyticsV4 != null)
            {
                ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_GamePaused");
                ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_GamePaused").SetEventAction("RealSnookerBilliardPoolPro_V2_GamePaused"));
            }
        }

    }
}
