/*
 * Shows the in-game HUD and the pause and game-over screens by watching situation on the
 * Game_Controler of the main camera. Update compares situation with the value seen last frame and,
 * only when it changes, swaps two panels' positions and sets the black overlay's alpha; it
 * rewrites the score labels on every frame. The pause and resume buttons change only situation, so
 * the panel switch happens on the next Update. Times are shown as minutes:seconds when gameMode is
 * 0, and scores as plain numbers otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class myGUI : MonoBehaviour
{
    public GameObject anchor;
    public GameObject p_gameover;
    public GameObject p_pause;
    public GameObject p_play;
    public GameObject p_credit;
    public GameObject p_black;
    public GameObject mycamera;
    public Game_Controler gameControler;
    public GameObject l_score;
    public GameObject l_highscore;
    public object l_result_score;
    public GameObject l_result_1;
    public GameObject l_result_2;
    public GameObject l_result_3;
    private UILabel uilabel;
    /// <summary>
    /// Situation seen on the last frame, boxed, so a change can be found with object.Equals.
    /// </summary>
    private object tmp_view;

    public virtual void Start()
    {
        this.anchor = GameObject.Find("/UI Root (2D)/Camera/Anchor");
        this.p_gameover = this.anchor.transform.FindChild("GameOver").gameObject;
        this.p_pause = this.anchor.transform.FindChild("Pause").gameObject;
        this.p_play = this.anchor.transform.FindChild("Play").gameObject;
        this.p_black = this.anchor.transform.FindChild("BlackPanel").gameObject;
        this.mycamera = GameObject.Find("/Main Camera");
        this.gameControler = (Game_Controler)this.mycamera.GetComponent("Game_Controler");
        // Starting from the current value means the first Update does no panel switch.
        tmp_view = this.gameControler.situation;
        this.l_score = this.p_play.transform.FindChild("Score").gameObject;
        this.l_highscore = this.p_play.transform.FindChild("HighScore").gameObject;
        this.l_result_score = this.p_gameover.transform.FindChild("Score").gameObject;
        this.l_result_1 = this.p_gameover.transform.FindChild("HighScore/12").gameObject;
        this.l_result_2 = this.p_gameover.transform.FindChild("HighScore/22").gameObject;
        this.l_result_3 = this.p_gameover.transform.FindChild("HighScore/32").gameObject;
    }

    public virtual void Update()
    {
        int situation;
        if (!object.Equals(this.tmp_view, this.gameControler.situation))
        {
            situation = this.gameControler.situation;
            // 0 brings in the GameOver panel over a half-dark overlay, 1 brings Play back from
            // Pause, 2 shows Pause over a fully dark overlay, and any other value brings Play back
            // from GameOver.
            if (situation == 0)
            {
                // The high-score table is filled before the GameOver panel moves into view.
                this.showHighScore();
                this.hideGameScreen(0.5f);
                this.changePanel(this.p_play, this.p_gameover);
            }
            else if (situation == 1)
            {
                this.hideGameScreen(0);
                this.changePanel(this.p_pause, this.p_play);
            }
            else if (situation == 2)
            {
                this.hideGameScreen(1);
                this.changePanel(this.p_play, this.p_pause);
            }
            else
            {
                this.hideGameScreen(0);
                this.changePanel(this.p_gameover, this.p_play);
            }
        }
        this.tmp_view = this.gameControler.situation;
        float score = this.gameControler.Score;
        float highScore = this.gameControler.HighScore;
        if (object.Equals(this.gameControler.gameMode, 0))
        {
            // The running clock has no milliseconds: 75.3 seconds shows "1:15", while the best
            // time shows "1:15.300".
            this.changeGUILabelText(this.l_score, string.Format("{0:0}:{1:00}", UnityEngine.Mathf.Floor(score / 60f), UnityEngine.Mathf.Floor(score % 60f)));
            this.changeGUILabelText(this.l_highscore, string.Format("{0:0}:{1:00}.{2:000}", UnityEngine.Mathf.Floor(highScore / 60f), UnityEngine.Mathf.Floor(highScore % 60f), (highScore % 1) * 1000));
            // Without Goal the result reads "Retire" in place of a time.
            if (this.gameControler.Goal)
            {
                this.changeGUILabelText((GameObject)this.l_result_score, string.Format("{0:0}:{1:00}.{2:000}", UnityEngine.Mathf.Floor(score / 60f), UnityEngine.Mathf.Floor(score % 60f), (score % 1) * 1000));
            }
            else
            {
                this.changeGUILabelText((GameObject)this.l_result_score, "Retire");
            }
        }
        else
        {
            this.changeGUILabelText(this.l_score, string.Empty + score);
            this.changeGUILabelText(this.l_highscore, string.Empty + highScore);
            this.changeGUILabelText((GameObject)this.l_result_score, string.Empty + score);
        }
    }

    /// <summary>
    /// Only sets situation; Update swaps the panels on its next frame.
    /// </summary>
    public virtual void pl_pause() => this.gameControler.situation = 2;

    public virtual void pa_play() => this.gameControler.situation = 1;

    public virtual void pa_quit() => UnityEngine.Application.LoadLevel("Title");

    public virtual void pa_other() => this.pa_play();

    public virtual void hideGameScreen(float level)
    {
        UIPanel panel = null;
        panel = (UIPanel)this.p_black.GetComponent("UIPanel");
        // 0 leaves the game fully visible and 1 covers it completely.
        panel.alpha = level;
    }

    public virtual void g_retry()
    {
        UnityEngine.Application.LoadLevel("Game");
        this.gameControler.Start();
    }

    public virtual void g_quit() => UnityEngine.Application.LoadLevel("Title");

    public virtual void showHighScore()
    {
        UnityEngine.GameObject highScoreObj = null;
        UIGrid grid = null;
        highScoreObj = this.p_gameover.transform.FindChild("HighScore").gameObject;
        grid = (UIGrid)highScoreObj.GetComponent("UIGrid");
        float[] scores;
        UILabel label;
        UnityEngine.Vector3 scorePos;
        UnityEngine.Vector3 timePos;
        // Layout follows the "mode" stored in PlayerPrefs, while the text format below follows
        // gameMode on the controller.
        if (UnityEngine.PlayerPrefs.GetInt("mode") == 1)
        {
            scorePos = highScoreObj.transform.localPosition;
            scorePos.x = -40;
            highScoreObj.transform.localPosition = scorePos;
            grid.cellWidth = 100;
        }
        else
        {
            timePos = highScoreObj.transform.localPosition;
            timePos.x = -80;
            highScoreObj.transform.localPosition = timePos;
            grid.cellWidth = 180;
        }
        grid.Reposition();
        // Ranks 1 to 3 are read from indexes 0 to 2 of the returned array.
        scores = this.gameControler.getHighScore();
        label = null;
        if (object.Equals(this.gameControler.gameMode, 0))
        {
            label = (UILabel)this.l_result_1.GetComponent("UILabel");
            label.text = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[0] / 3600f), UnityEngine.Mathf.Floor(scores[0] / 60f), UnityEngine.Mathf.Floor(scores[0] % 60f), (scores[0] % 1) * 1000);
            label = (UILabel)this.l_result_2.GetComponent("UILabel");
            label.text = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[1] / 3600f), UnityEngine.Mathf.Floor(scores[1] / 60f), UnityEngine.Mathf.Floor(scores[1] % 60f), (scores[1] % 1) * 1000);
            label = (UILabel)this.l_result_3.GetComponent("UILabel");
            label.text = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[2] / 3600f), UnityEngine.Mathf.Floor(scores[2] / 60f), UnityEngine.Mathf.Floor(scores[2] % 60f), (scores[2] % 1) * 1000);
        }
        else
        {
            label = (UILabel)this.l_result_1.GetComponent("UILabel");
            label.text = string.Empty + scores[0];
            label = (UILabel)this.l_result_2.GetComponent("UILabel");
            label.text = string.Empty + scores[1];
            label = (UILabel)this.l_result_3.GetComponent("UILabel");
            label.text = string.Empty + scores[2];
        }
    }

    public virtual void changePanel(UnityEngine.GameObject p1, UnityEngine.GameObject p2)
    {
        // Swaps the two panels' world positions at once, with no slide.
        UnityEngine.Vector3 tmp = p1.transform.position;
        p1.transform.position = p2.transform.position;
        p2.transform.position = tmp;
    }

    public virtual void changeGUILabelText(UnityEngine.GameObject label, string text)
    {
        UILabel uiLabel = null;
        UnityEngine.Vector3 scale;
        // The label's scale is restored after the text is set, so whatever the text change does to
        // it, the label keeps its earlier scale.
        scale = label.transform.localScale;
        uiLabel = (UILabel)label.GetComponent("UILabel");
        uiLabel.text = text;
        label.transform.localScale = scale;
    }

    public virtual void Main()
    { }
}
