/*
 * Runs the title screen. Start finds the NGUI panels and widgets under a fixed scene path, loads
 * saved settings into them, and shows the first record page. The main panels (title, level select,
 * option, record, Google Play) change places through a 20-frame slide: changeUIPanel starts it and
 * Update advances it through moveUIPanel. The credit, delete and special-thanks overlays inside
 * the option panel are switched by panel alpha instead. Settings and the high-score table live in
 * PlayerPrefs, with scores keyed as "mode-level-rank", and choosing a level stores "mode" and
 * "level" there before loading the Game scene.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class TitleMenu : MonoBehaviour
{
    public GameObject anchor;
    public GameObject p_title;
    public GameObject p_option;
    public GameObject p_level;
    public GameObject p_credit;
    public GameObject p_record;
    public GameObject p_delete;
    public GameObject p_specialthanks;
    public GameObject p_googleplay;
    /// <summary>
    /// True while a slide is running; changeUIPanel ignores new requests until moveUIPanel clears
    /// it.
    /// </summary>
    public bool changePanel;
    /// <summary>
    /// obj1 is the panel sliding out and obj2 the panel sliding in; the two arrays hold their world
    /// x and y at the moment the slide started.
    /// </summary>
    public GameObject obj1;
    public GameObject obj2;
    public float[] obj1_pos = new float[2];
    public float[] obj2_pos = new float[2];
    /// <summary>
    /// Frames elapsed in the current slide, counted from 0 up to the 20 steps used in moveUIPanel.
    /// </summary>
    public int timer;
    public GameObject mycamera;
    /// <summary>
    /// Last slider values seen; Update compares tmp_sevol with the live volume slider to detect a
    /// change.
    /// </summary>
    public float tmp_rotation;
    public float tmp_sevol;
    public GameObject slider_rotation;
    public GameObject slider_sevol;
    public GameObject check_background;
    public GameObject highscore;
    public UIGrid uigrid;
    public GameObject r_label;
    public UILabel uilabel;
    /// <summary>
    /// 1 selects Score Attack and 0 Time Attack, both for the record page and as the first part of
    /// each score key.
    /// </summary>
    public int mode;
    /// <summary>
    /// 0 Easy, 1 Normal, any other value Hard; this is the middle part of each score key.
    /// </summary>
    public int level;
    /// <summary>
    /// Step of the record-delete confirmation, 0 to 3; d_delete advances it and d_cancel resets it.
    /// </summary>
    public int delete_level;
    public object playgames;

    public virtual void Start()
    {
        this.anchor = GameObject.Find("/UI Root (2D)/Camera/Anchor");
        this.mycamera = GameObject.Find("/UI Root (2D)/Camera/");
        this.playgames = this.GetComponent("PlayGames");
        this.p_title = this.anchor.transform.FindChild("Title").gameObject;
        this.p_option = this.anchor.transform.FindChild("Option").gameObject;
        this.p_level = this.anchor.transform.FindChild("SelectLevel").gameObject;
        this.p_credit = this.p_option.transform.FindChild("Credit").gameObject;
        this.p_record = this.anchor.transform.FindChild("Record").gameObject;
        this.p_delete = this.p_option.transform.FindChild("Delete").gameObject;
        this.p_specialthanks = this.p_option.transform.FindChild("SpecialThanks").gameObject;
        this.p_googleplay = this.anchor.transform.FindChild("GooglePlay").gameObject;
        this.changePanel = false;
        this.slider_rotation = this.p_option.transform.FindChild("Grid/12.rot_sld/Slider").gameObject;
        this.slider_sevol = this.p_option.transform.FindChild("Grid/22.se_sld/Slider").gameObject;
        this.check_background = this.p_option.transform.FindChild("Grid/32.bgd_check/GameObject/Checkbox").gameObject;
        this.highscore = this.p_record.transform.FindChild("HighScore").gameObject;
        this.r_label = this.p_record.transform.FindChild("Label").gameObject;
        // Must run after the slider and checkbox lookups above, since it writes into those widgets
        // and the camera's AudioSource.
        this.loadSetting();
        // The record page starts on Score Attack, Easy.
        this.mode = 1;
        this.level = 0;
        this.showRecord();
    }

    public virtual void Update()
    {
        // Advances one frame of a running slide, so a slide lasts about 21 frames regardless of
        // frame time.
        if (this.changePanel) this.moveUIPanel();
        UISlider slider = null;
        UnityEngine.Object clickSound = UnityEngine.Resources.Load("Sounds/click_yes");
        // The volume slider is polled every frame rather than through a callback; any change plays
        // the click, is stored at once and is applied to the camera's AudioSource.
        slider = (UISlider)this.slider_sevol.GetComponent("UISlider");
        if (slider.sliderValue != this.tmp_sevol)
        {
            NGUITools.PlaySound((UnityEngine.AudioClip)clickSound);
            this.tmp_sevol = slider.sliderValue;
            UnityEngine.PlayerPrefs.SetFloat("se_vol", slider.sliderValue);
            UnityEngine.AudioSource audio = null;
            audio = (UnityEngine.AudioSource)this.mycamera.GetComponent("AudioSource");
            audio.volume = UnityEngine.PlayerPrefs.GetFloat("se_vol");
        }
        // The Android back key quits the app from the title screen.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)) UnityEngine.Application.Quit();
    }

    public virtual void KeyEvent()
    { if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) UnityEngine.Application.Quit(); }

    public virtual void t_scoreattack()
    {
        // Mode is stored before the level select opens, so the l_ methods only need to add the
        // level.
        UnityEngine.PlayerPrefs.SetInt("mode", 1);
        this.changeUIPanel(this.p_title, this.p_level);
    }

    public virtual void t_timeattack()
    {
        UnityEngine.PlayerPrefs.SetInt("mode", 0);
        this.changeUIPanel(this.p_title, this.p_level);
    }

    public virtual void t_option() => this.changeUIPanel(this.p_title, this.p_option);

    public virtual void t_record() => this.changeUIPanel(this.p_title, this.p_record);

    public virtual void t_googleplay() => this.changeUIPanel(this.p_title, this.p_googleplay);

    public virtual void l_easy()
    {
        // The stored level matches the middle part of the score keys, 0 being Easy.
        UnityEngine.PlayerPrefs.SetInt("level", 0);
        UnityEngine.Application.LoadLevel("Game");
    }

    public virtual void l_normal()
    {
        UnityEngine.PlayerPrefs.SetInt("level", 1);
        UnityEngine.Application.LoadLevel("Game");
    }

    public virtual void l_hard()
    {
        UnityEngine.PlayerPrefs.SetInt("level", 2);
        UnityEngine.Application.LoadLevel("Game");
    }

    public virtual void l_back() => this.changeUIPanel(this.p_level, this.p_title);

    public virtual void r_scoreattack()
    {
        // Each r_ method changes only one selector and keeps the other, so r_timeattack followed
        // by r_hard shows Time Attack, Hard.
        this.mode = 1;
        this.showRecord();
    }

    public virtual void r_timeattack()
    {
        this.mode = 0;
        this.showRecord();
    }

    public virtual void r_easy()
    {
        this.level = 0;
        this.showRecord();
    }

    public virtual void r_normal()
    {
        this.level = 1;
        this.showRecord();
    }

    public virtual void r_hard()
    {
        this.level = 2;
        this.showRecord();
    }

    public virtual void r_back() => this.changeUIPanel(this.p_record, this.p_title);

    public virtual void r_tweet()
    {
        string modeName = null;
        // Takes rank 0 of each level for the current mode; in Time Attack these are keys "0-0-0",
        // "0-1-0" and "0-2-0", and a missing key reads as 0.
        float[] scores = new float[]{UnityEngine.PlayerPrefs.GetFloat(this.mode + "-0-0"), UnityEngine.PlayerPrefs.GetFloat(this.mode + "-1-0"), UnityEngine.PlayerPrefs.GetFloat(this.mode + "-2-0")};
        string[] texts = new string[]{string.Empty, string.Empty, string.Empty};
        int i;
        if (this.mode == 0)
        {
            modeName = "TimeAttack";
            // Format argument 0 is not referenced, so the text is total minutes, seconds and
            // milliseconds: 125.5 seconds gives "2:05.500".
            texts[0] = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[0] / 3600f), UnityEngine.Mathf.Floor(scores[0] / 60f), UnityEngine.Mathf.Floor(scores[0] % 60f), (scores[0] % 1) * 1000);
            texts[1] = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[1] / 3600f), UnityEngine.Mathf.Floor(scores[1] / 60f), UnityEngine.Mathf.Floor(scores[1] % 60f), (scores[1] % 1) * 1000);
            texts[2] = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[2] / 3600f), UnityEngine.Mathf.Floor(scores[2] / 60f), UnityEngine.Mathf.Floor(scores[2] % 60f), (scores[2] % 1) * 1000);
            // A zero time is shown as "-", which covers cleared or never-set records; Score Attack
            // prints the raw number, 0 included.
            for (i = 0; i < 3; i++) if (scores[i] == 0) texts[i] = "-";
        }
        else
        {
            modeName = "ScoreAttack";
            texts[0] = string.Empty + scores[0];
            texts[1] = string.Empty + scores[1];
            texts[2] = string.Empty + scores[2];
        }
        string platformTag = null;
        // Outside Android the game name gets a "(web)" suffix.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) platformTag = string.Empty;
        else platformTag = "%20(web)";
        // The pieces are already percent-encoded (%20 space, %22 quote, %3A colon, %0A line
        // break), so they go into the query string without further escaping.
        string text = "%22Pass%20the%20Walls" + platformTag + "%22%20-%20" + modeName + "%0AEasy%3A%20" + texts[0] + "%0ANorm%3A%20" + texts[1] + "%0AHard%3A%20" + texts[2] + "%0A";
        string hashtags = "Pass_the_Walls";
        string url = string.Empty;
        // A store link is attached only on Android; elsewhere the url parameter is sent empty.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) url = "https://play.google.com/store/apps/details?id=lanveRix.ptw";
        UnityEngine.Application.OpenURL("https://twitter.com/intent/tweet?hashtags=" + hashtags + "&text=" + text + "&url=" + url);
        // The press count is kept in PlayerPrefs and grows on every press, whether or not the user
        // is signed in.
        UnityEngine.PlayerPrefs.SetInt("twitterbutton", UnityEngine.PlayerPrefs.GetInt("twitterbutton") + 1);
        // Achievements are reported only while signed in; as the count persists, presses made
        // while signed out still count toward the 1, 5 and 10 thresholds later.
        if (UnityEngine.Social.localUser.authenticated)
        {
            if (UnityEngine.PlayerPrefs.GetInt("twitterbutton") >= 1) UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_TWEET_1", 100.0f, null);
            if (UnityEngine.PlayerPrefs.GetInt("twitterbutton") >= 5) UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_TWEET_5", 100.0f, null);
            if (UnityEngine.PlayerPrefs.GetInt("twitterbutton") >= 10) UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_TWEET_10", 100.0f, null);
        }
    }

    public virtual void showRecord()
    {
        this.uigrid = (UIGrid)this.highscore.GetComponent("UIGrid");
        string title;
        float[] scores;
        UnityEngine.GameObject rank1, rank2, rank3;
        UnityEngine.Vector3 scorePos;
        UnityEngine.Vector3 timePos;
        // Score Attack uses a narrower grid placed further right, because time strings are wider
        // than plain scores.
        if (this.mode == 1)
        {
            scorePos = this.highscore.transform.localPosition;
            scorePos.x = -170;
            this.highscore.transform.localPosition = scorePos;
            this.uigrid.cellWidth = 400;
        }
        else
        {
            timePos = this.highscore.transform.localPosition;
            timePos.x = -220;
            this.highscore.transform.localPosition = timePos;
            this.uigrid.cellWidth = 500;
        }
        // Reposition lays the rank rows out again with the new cellWidth.
        this.uigrid.Reposition();
        this.uilabel = (UILabel)this.r_label.GetComponent("UILabel");
        title = string.Empty;
        if (this.mode == 1) title += "Score Attack\n";
        else title += "Time Attack\n";
        if (this.level == 0) title += "Easy";
        else if (this.level == 1) title += "Normal";
        else title += "Hard";
        this.uilabel.text = title;
        // Reads ranks 0 to 2 for the current mode and level, for example "0-2-0", "0-2-1" and
        // "0-2-2" for Time Attack, Hard.
        scores = new float[]{UnityEngine.PlayerPrefs.GetFloat(this.mode + "-" + this.level + "-0"), UnityEngine.PlayerPrefs.GetFloat(this.mode + "-" + this.level + "-1"), UnityEngine.PlayerPrefs.GetFloat(this.mode + "-" + this.level + "-2")};
        rank1 = null;
        rank2 = null;
        rank3 = null;
        // Children 12, 22 and 32 are the label cells of ranks 1 to 3.
        rank1 = this.p_record.transform.FindChild("HighScore/12").gameObject;
        rank2 = this.p_record.transform.FindChild("HighScore/22").gameObject;
        rank3 = this.p_record.transform.FindChild("HighScore/32").gameObject;
        // Time Attack uses the same minutes:seconds.milliseconds text as r_tweet, so an empty
        // record shows "0:00.000" here rather than "-".
        if (this.mode == 0)
        {
            this.uilabel = (UILabel)rank1.GetComponent("UILabel");
            this.uilabel.text = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[0] / 3600f), UnityEngine.Mathf.Floor(scores[0] / 60f), UnityEngine.Mathf.Floor(scores[0] % 60f), (scores[0] % 1) * 1000);
            this.uilabel = (UILabel)rank2.GetComponent("UILabel");
            this.uilabel.text = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[1] / 3600f), UnityEngine.Mathf.Floor(scores[1] / 60f), UnityEngine.Mathf.Floor(scores[1] % 60f), (scores[1] % 1) * 1000);
            this.uilabel = (UILabel)rank3.GetComponent("UILabel");
            this.uilabel.text = string.Format("{1:0}:{2:00}.{3:000}", UnityEngine.Mathf.Floor(scores[2] / 3600f), UnityEngine.Mathf.Floor(scores[2] / 60f), UnityEngine.Mathf.Floor(scores[2] % 60f), (scores[2] % 1) * 1000);
        }
        else
        {
            this.uilabel = (UILabel)rank1.GetComponent("UILabel");
            this.uilabel.text = string.Empty + scores[0];
            this.uilabel = (UILabel)rank2.GetComponent("UILabel");
            this.uilabel.text = string.Empty + scores[1];
            this.uilabel = (UILabel)rank3.GetComponent("UILabel");
            this.uilabel.text = string.Empty + scores[2];
        }
    }

    public virtual void g_back() => this.changeUIPanel(this.p_googleplay, this.p_title);

    public virtual void s_back()
    {
        // Settings are written only when leaving the option panel this way.
        this.saveSetting();
        this.changeUIPanel(this.p_option, this.p_title);
    }

    public virtual void s_rotspd()
    {
        UISlider slider = null;
        slider = (UISlider)this.slider_rotation.GetComponent("UISlider");
        // Puts the slider back to the stored value, dropping any unsaved move.
        slider.sliderValue = UnityEngine.PlayerPrefs.GetFloat("rotation");
    }

    public virtual void s_background()
    {
        UICheckbox checkbox = null;
        UnityEngine.Skybox skybox = null;
        checkbox = (UICheckbox)this.check_background.GetComponent("UICheckbox");
        skybox = (UnityEngine.Skybox)this.mycamera.GetComponent("Skybox");
        // A checked box loads the skybox material from Resources; unchecked clears the camera's
        // skybox material.
        if (checkbox.isChecked) skybox.material = (UnityEngine.Material)UnityEngine.Resources.Load("SkyBox Volume 2/DeepSpaceBlue/DSB");
        else skybox.material = null;
    }

    public virtual void s_recorddelete()
    {
        UIPanel panel = null;
        panel = (UIPanel)this.p_delete.GetComponent("UIPanel");
        panel.alpha = 1;
        panel = (UIPanel)this.p_option.GetComponent("UIPanel");
        panel.alpha = 0;
        // Resets the confirmation before calling d_delete, so the first warning is always shown
        // first.
        this.delete_level = 0;
        this.d_delete();
    }

    public virtual void s_specialthanks()
    {
        UIPanel panel = null;
        panel = (UIPanel)this.p_specialthanks.GetComponent("UIPanel");
        panel.alpha = 1;
        panel = (UIPanel)this.p_option.GetComponent("UIPanel");
        panel.alpha = 0;
    }

    public virtual void d_delete()
    {
        UILabel label = null;
        UnityEngine.GameObject textObj = this.p_delete.transform.FindChild("Text").gameObject;
        label = (UILabel)textObj.GetComponent("UILabel");
        int step = this.delete_level;
        // Each call shows the next warning and advances one step; only the fourth call, at step 3,
        // erases anything.
        if (step == 0)
        {
            label.text = "記録を削除します。\nよろしいですか？\n(PlayGamesの記録は\n削除されません。)";
            this.delete_level = 1;
        }
        else if (step == 1)
        {
            label.text = "本当に全部消えますが\nよろしいですか？";
            this.delete_level = 2;
        }
        else if (step == 2)
        {
            label.text = "後悔しませんね？";
            this.delete_level = 3;
        }
        else if (step == 3)
        {
            NGUITools.PlaySound((UnityEngine.AudioClip)UnityEngine.Resources.Load("Sounds/explode"));
            // Erases all 2 modes × 3 levels × 3 ranks = 18 score keys; after DeleteKey each reads
            // back as 0.
            for (int modeIndex = 0; modeIndex < 2; modeIndex++)
            {
                for (int levelIndex = 0; levelIndex < 3; levelIndex++)
                {
                    for (int rank = 0; rank < 3; rank++)
                    {
                        UnityEngine.PlayerPrefs.SetFloat(modeIndex + "-" + levelIndex + "-" + rank, 0);
                        UnityEngine.PlayerPrefs.DeleteKey(modeIndex + "-" + levelIndex + "-" + rank);
                    }
                }
            }
            // Returns to the option panel and sets the step back to 0.
            this.d_cancel();
        }
    }

    public virtual void d_cancel()
    {
        UIPanel panel = null;
        panel = (UIPanel)this.p_option.GetComponent("UIPanel");
        panel.alpha = 1;
        panel = (UIPanel)this.p_delete.GetComponent("UIPanel");
        panel.alpha = 0;
        this.delete_level = 0;
    }

    public virtual void s_move() => UnityEngine.Application.OpenURL("http://freemusic.example/bgm/");

    public virtual void s_close()
    {
        UIPanel panel = null;
        panel = (UIPanel)this.p_specialthanks.GetComponent("UIPanel");
        panel.alpha = 0;
        panel = (UIPanel)this.p_option.GetComponent("UIPanel");
        panel.alpha = 1;
    }

    public virtual void s_credit()
    {
        UIPanel panel = null;
        panel = (UIPanel)this.p_option.GetComponent("UIPanel");
        panel.alpha = 0;
        panel = (UIPanel)this.p_credit.GetComponent("UIPanel");
        panel.alpha = 1;
    }

    public virtual void loadSetting()
    {
        // Missing settings get defaults first: rotation 1.0, volume 1.0 and background on.
        if (!UnityEngine.PlayerPrefs.HasKey("rotation")) UnityEngine.PlayerPrefs.SetFloat("rotation", 1.0f);
        UISlider slider = null;
        slider = (UISlider)this.slider_rotation.GetComponent("UISlider");
        slider.sliderValue = UnityEngine.PlayerPrefs.GetFloat("rotation");
        // tmp_rotation gets the value the slider shows after loading.
        this.tmp_rotation = slider.sliderValue;
        if (!UnityEngine.PlayerPrefs.HasKey("se_vol")) UnityEngine.PlayerPrefs.SetFloat("se_vol", 1.0f);
        slider = (UISlider)this.slider_sevol.GetComponent("UISlider");
        slider.sliderValue = UnityEngine.PlayerPrefs.GetFloat("se_vol");
        // Volume
        UnityEngine.AudioSource audio = null;
        audio = (UnityEngine.AudioSource)this.mycamera.GetComponent("AudioSource");
        audio.volume = UnityEngine.PlayerPrefs.GetFloat("se_vol");
        // Setting tmp_sevol to the loaded volume keeps Update from seeing a change and playing a
        // click on the first frame.
        this.tmp_sevol = audio.volume;
        if (!UnityEngine.PlayerPrefs.HasKey("background")) UnityEngine.PlayerPrefs.SetInt("background", 1);
        UICheckbox checkbox = null;
        checkbox = (UICheckbox)this.check_background.GetComponent("UICheckbox");
        // Stored as an int; 0 turns the background off and any other value turns it on.
        if (UnityEngine.PlayerPrefs.GetInt("background") == 0) checkbox.isChecked = false;
        else checkbox.isChecked = true;
        // set skybox
        this.s_background();
    }

    public virtual void saveSetting()
    {
        UISlider slider = null;
        slider = (UISlider)this.slider_rotation.GetComponent("UISlider");
        UnityEngine.PlayerPrefs.SetFloat("rotation", slider.sliderValue);
        slider = (UISlider)this.slider_sevol.GetComponent("UISlider");
        UnityEngine.PlayerPrefs.SetFloat("se_vol", slider.sliderValue);
        // Volume
        UnityEngine.AudioSource audio = null;
        audio = (UnityEngine.AudioSource)this.mycamera.GetComponent("AudioSource");
        audio.volume = UnityEngine.PlayerPrefs.GetFloat("se_vol");
        // Background
        UICheckbox checkbox = null;
        checkbox = (UICheckbox)this.check_background.GetComponent("UICheckbox");
        // The checkbox is saved as 1 when checked and 0 otherwise, the form loadSetting reads.
        UnityEngine.PlayerPrefs.SetInt("background", !checkbox.isChecked ? 0 : 1);
    }

    public virtual void c_close()
    {
        UIPanel panel = null;
        panel = (UIPanel)this.p_option.GetComponent("UIPanel");
        panel.alpha = 1;
        panel = (UIPanel)this.p_credit.GetComponent("UIPanel");
        panel.alpha = 0;
    }

    public virtual void changeUIPanel(UnityEngine.GameObject change_obj1, UnityEngine.GameObject change_obj2)
    {
        // A request made during a running slide is dropped, not queued.
        if (!this.changePanel)
        {
            this.obj1 = change_obj1;
            this.obj2 = change_obj2;
            this.obj1_pos = new float[]
            {
                change_obj1.transform.position.x, change_obj1.transform.position.y
            };
            this.obj2_pos = new float[]
            {
                change_obj2.transform.position.x, change_obj2.transform.position.y
            };
            this.timer = 0;
            this.changePanel = true;
        }
    }

    public virtual void moveUIPanel()
    {
        // Each frame moves both panels 1/20 of the gap, each toward the other's start; with obj1
        // at x 0 and obj2 at x 2, obj1 moves +0.1 and obj2 −0.1 per frame.
        int steps = 20;
        float[] step1 = new float[]
        {
            (this.obj2_pos[0] - this.obj1_pos[0]) / steps, (this.obj2_pos[1] - this.obj1_pos[1]) / steps
        };
        float[] step2 = new float[]
        {
            (this.obj1_pos[0] - this.obj2_pos[0]) / steps, (this.obj1_pos[1] - this.obj2_pos[1]) / steps
        };
        // After 20 moving frames the next call places obj1 exactly at obj2's start and puts obj2
        // at the world origin, clearing any float drift, and ends the slide.
        if (this.timer >= steps)
        {
            this.obj1.transform.position = new UnityEngine.Vector3(this.obj2_pos[0], this.obj2_pos[1], 0);
            this.obj2.transform.position = new UnityEngine.Vector3(0, 0, 0);
            this.changePanel = false;
        }
        else
        {
            this.obj1.transform.position = this.obj1.transform.position + (UnityEngine.Vector3)new UnityEngine.Vector2(step1[0], step1[1]);
            this.obj2.transform.position = this.obj2.transform.position + (UnityEngine.Vector3)new UnityEngine.Vector2(step2[0], step2[1]);
            this.timer++;
        }
    }

    public virtual void Main()
    {
    }
}
