/*
 * Runs one play session on the camera object: Start caches the Create_Wall beside it, applies
 * saved audio and background prefs, and calls gameStart. gameStart loads mode and level from
 * PlayerPrefs and resets score, timer and state. Each frame Update calls createWall and advances
 * the timer while playing; createWall builds a fixed course once in mode 0 and otherwise adds
 * random segments as the camera nears the generated end. Score is elapsed time in mode 0 and a
 * scoreUp count otherwise, and gameOver saves it into a three-slot ranking under keys
 * mode-level-rank. Plane_Controler pauses, resumes and restarts by writing the shared situation
 * field.
 */
using UnityEngine;
using System;
[AddComponentMenu("MyScript/GameControler")]
/*
GameController用C#スクリプト
 */
[System.Serializable]
public class Game_Controler : MonoBehaviour {

	//カメラに設定しているSkinの型
	public GUISkin s_highscore;
	public GUISkin s_score;
	public GUISkin s_main;

	//カメラサイズの調整に必要だった物
	public static float cameraSize = 22;
	public GameObject mycamera;
	
	//壁作成時、参照
	//壁を作るため
	private Create_Wall createwall;
	
	/// <summary>
	/// Holds the boxed int read from PlayerPrefs, so checks use object.Equals against int literals;
	/// it also forms part of every high-score key.
	/// </summary>
	public object gameMode;

	public float HighScore;

	public float Score;

	public int Level;

	public bool Goal;

	private float timer;

	//状態管理用変数
	public int situation = 1;/* 0:gameover, 1:playing, 2:pause */

	/// <summary>
	/// Points added per scoreUp call.
	/// </summary>
	private int d_score = 1;
	// Use this for initialization
	public virtual void  Start (){
		Main ();//C#のスクリプトのMainを呼ばないエンジンでも、壁作成の参照をここで取る

		gameObject.transform.camera.orthographicSize = cameraSize;
		mycamera = GameObject.Find("Main Camera");
		AudioSource mycamera_audiosouce = null;
		mycamera_audiosouce = (AudioSource)mycamera.GetComponent("AudioSource");
		mycamera_audiosouce.volume = PlayerPrefs.GetFloat("se_vol");
		Skybox mycamera_skybox = null;
		mycamera_skybox = (Skybox)mycamera.GetComponent("Skybox");
		if(PlayerPrefs.GetInt("background") == 1){
			mycamera_skybox.material = (Material)Resources.Load("SkyBox Volume 2/DeepSpaceBlue/DSB");
		}else{
			mycamera_skybox.material = null;
		}

		gameStart ();
	}

	// Update is called once per frame
	public virtual void  Update (){

		createWall ();//壁作成
		if(situation == 1){//playing
			timer += Time.deltaTime;
			// In mode 0 the score is the elapsed playing time, so a pause stops it.
			if(object.Equals(gameMode, 0))Score = timer;
		}
	}


	public virtual void  gameStart (){
		if(!PlayerPrefs.HasKey(string.Empty + gameMode+"-"+Level+"-1"))	createHighScore ();
		Level = PlayerPrefs.GetInt ("level");
		gameMode = PlayerPrefs.GetInt ("mode");
		Score = 0;
		timer = 0;
		situation = 1;
		
		var highscores = getHighScore ();
		// Slot 0 holds the best entry in either mode, given the ordering setHighScore keeps.
		HighScore = highscores[0];
	}
	public virtual void  gamePause (){
		
		// Only switches between playing and paused; a game-over state stays unchanged.
		if(situation == 1){
			situation = 2;
		}else if(situation == 2){
			situation = 1;
		}
	}
	public virtual void  gameOver ( bool writeScore  ){
		NGUITools.PlaySound((AudioClip)Resources.Load("Sounds/explode"));

		Goal = writeScore;
		situation = 0;//turn gameover state
		if(writeScore)setHighScore(Score);//書き込み許可があるならスコアを書き込み
	}
	//シーンに配置したスコア用スフィアを潜り抜けたタイミングで呼び出し
	public virtual void scoreUp (){
		if(object.Equals(gameMode, 1) && situation == 1){//ハイスコアモードかつプレイ中ならば
			Score += d_score;//スコア上昇
			if (!(Score<=HighScore))HighScore = Score;
		}
	}
	//壁作成用
	//スコアカウント用
	public virtual void createWall (){
		string sidewall = "SideWall";
		string wall_texture= null;
		if(object.Equals(gameMode, 0)){
			// wallNum stays 0 only until the first pair wall is made, so the whole fixed course is
			// built in one frame and later frames add nothing in mode 0.
			if(createwall.wallNum==0){
				int level_pref = PlayerPrefs.GetInt("level");
				if (level_pref ==0){
					wall_texture = "Wall_Easy";
					// Opening side walls span y 30 down to 0 and set farest_wallend to 0, the top
					// of the first segment.
					createwall.makeSideWall(15, 30, sidewall);//1ブロック幅は20なので30
					//x
					for(var i=0;i<5;i++)createwall.makeNextWall(8, 0.4f, 16, 0.25f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					//o
					for(var i=0;i<2;i++){
						// Arguments are wall height, gap width, segment length and gap center;
						// multiplying the center by Pow(-1, i) mirrors the sequence on odd passes,
						// e.g. 0.2 then -0.2.
						createwall.makeNextWall(8, 0.5f, 8, 0.2f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.5f, 8, 0.1f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.5f, 8, 0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.5f, 8, -0.1f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.5f, 8, -0.2f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}
					//x
					for(var i=0;i<2;i++){
						createwall.makeNextWall(6, 0.4f, 12, 0.3f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(6, 0.4f, 12, 0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}
					//o
					for(var i=0;i<2;i++){
						createwall.makeNextWall(4, 0.4f, 8, 0.2f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(4, 0.4f, 8, 0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}
					//x
					for(var i=0;i<2;i++){
						createwall.makeNextWall(2, 0.4f, 4, 0.1f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(2, 0.4f, 4, 0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}
					createwall.makeNextWall(4, 0.4f, 4, 0, sidewall, wall_texture, false);
				}else if(level_pref == 1){
					wall_texture = "Wall_Normal";
					createwall.makeSideWall(15, 30, sidewall);//1ブロック幅は20なので30
					//初速度
					for(var i=0;i<2;i++)createwall.makeNextWall(8, 0.4f, 18, 0.25f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					for(var i=0;i<2;i++)createwall.makeNextWall(6, 0.4f, 15, 0.25f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					for(var i=0;i<2;i++)createwall.makeNextWall(4, 0.4f, 12, 0.25f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					//o
					for(var i=0;i<2;i++){
						createwall.makeNextWall(8, 0.5f, 8, -0.2f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.4f, 8, -0.1f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.3f, 8, 0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.4f, 8, 0.1f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.5f, 8, 0.2f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}
					speedUpWall();
	
					//x
					for(var i=0;i<2;i++)createwall.makeNextWall(8, 0.45f, 18, 0.1f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					for(var i=0;i<2;i++)createwall.makeNextWall(6, 0.5f, 15, 0.2f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					for(var i=0;i<2;i++)createwall.makeNextWall(4, 0.45f, 12, 0.3f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					//x
					for(var i=0;i<2;i++){
						createwall.makeNextWall(3, 0.4f, 9, -0.4f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(3, 0.4f, 9, 0f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(3, 0.4f, 9, 0.4f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(3, 0.3f, 5, 0.1f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(3, 0.3f, 7, 0.3f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}
					//狭い部分
					for(var i=0;i<10;i++){
						// Gap width narrows from 0.5 at i = 0 to 0.32 at i = 9. Wall height equals
						// segment length, so the walls form one continuous corridor.
						createwall.makeNextWall(2,0.5f-(0.2f*(i/10f)),2,0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}

				}else{
					wall_texture = "Wall_Hard";
					createwall.makeSideWall(15, 30, sidewall);//1ブロック幅は20なので30
					//x
					for(var i=0;i<5;i++){
						// Centers here do not alternate: i*0.3 reaches 0.6 at i = 2 and -i*0.4
						// reaches -0.8, both outside ±0.5. From i = 2 on, makeNextWall therefore
						// places these gaps at random.
						createwall.makeNextWall(2, 0.3f, 8, i*0.3f, sidewall, wall_texture, false);
						createwall.makeNextWall(2, 0.3f, 8, -i*0.4f, sidewall, wall_texture, true);
					}
					//x
					for(var i=0;i<2;i++){
						createwall.makeNextWall(3, 0.3f, 12, -0.35f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(3, 0.3f, 8, 0.35f*Mathf.Pow(-1,i), sidewall, wall_texture, true);
						createwall.makeNextWall(3, 0.25f, 9, 0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(3, 0.25f, 10, 0.3f*Mathf.Pow(-1,i), sidewall, wall_texture, true);
					}
					//x
					speedUpWall();
					for(var i=0;i<2;i++){
						createwall.makeNextWall(7, 0.4f, 14, -0.4f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.4f, 16, 0.4f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(6, 0.4f, 12, -0.3f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(8, 0.3f, 16, 0.3f*Mathf.Pow(-1,i), sidewall, wall_texture, false);
						createwall.makeNextWall(5, 0.3f, 10, 0f*Mathf.Pow(-1,i), sidewall, wall_texture, true);
					}
					//x
					speedUpWall();
					for(var x=7; x<10;x++){
						createwall.makeNextWall(10, 0.4f, 14, 0*Mathf.Pow(-1,x), sidewall, wall_texture, false);
						// x runs 7 to 9, giving offsets of ±0.28, ±0.32 and ±0.36 whose sign flips
						// on each pass.
						createwall.makeNextWall(10, 0.4f, 20, -0.4f*(x/10f)*Mathf.Pow(-1,x), sidewall, wall_texture, false);
						createwall.makeNextWall(10, 0.4f, 18, 0.4f*(x/10f)*Mathf.Pow(-1,x), sidewall, wall_texture, true);
					}
					//狭い部分
					for(var i=0;i<10;i++){
						createwall.makeNextWall(2,0.5f-(0.2f*(i/10f)),2,0*Mathf.Pow(-1,i), sidewall, wall_texture, false);
					}
				}
				// The goal wall sits below the last segment, after which farest_wallend is 50
				// lower.
				createwall.makeGoalWall();
			}
		}else{
			// Adds at most one segment per frame while the generated end lies above a point two
			// camera sizes (44 units by default) below the camera.
			if(Create_Wall.farest_wallend > transform.position.y-cameraSize*2){
				var dist = 0.0f;
				var width = 0.0f;
				var scale = 0.0f;
				int level_pref = PlayerPrefs.GetInt("level");
				if (level_pref ==0){
					dist = UnityEngine.Random.Range(7f,13f);
					width = UnityEngine.Random.Range(0.4f,0.6f);
					// Segment length is the wall height plus a level-dependent extra (6–8, 5–7 or
					// 5–6), so the walls never fill a whole segment.
					scale = UnityEngine.Random.Range(6f,8f)+dist;
					wall_texture = "Wall_Easy";
				}else if(level_pref == 1){
					dist = UnityEngine.Random.Range(5f,8f);
					width = UnityEngine.Random.Range(0.3f,0.5f);
					scale = UnityEngine.Random.Range(5f,7f)+dist;
					wall_texture = "Wall_Normal";
				}else{
					dist = UnityEngine.Random.Range(1f,8f);
					width = UnityEngine.Random.Range(0.2f,0.5f);
					scale = UnityEngine.Random.Range(5f,6f)+dist;
					wall_texture = "Wall_Hard";
				}
				if(createwall.wallNum==0)createwall.makeSideWall(15, 30, sidewall);
				// A center of -1 forces a random gap. When wallNum + 1 is a multiple of 20, a
				// speed-up block is added instead; the block adds ten walls, so it falls at
				// wallNum 19, 39, 59 and so on.
				if(createwall.wallNum == 0 || (createwall.wallNum+1)%20!=0)
					createwall.makeNextWall(dist,width,scale,-1, sidewall, wall_texture, false);
				else speedUpWall();
			}
		}
	}
	
	public virtual void  speedUpWall (){
		string sidewall = "SideWall";
		string wall_image =  "Wall_SpdUP";
		//スピードを上げる壁
		for(var i = 0; i<9; i++)createwall.makeNextWall(3, 0.5f, 3, 0f, sidewall, wall_image, true);
		createwall.makeNextWall(3, 0.5f, 18, 0f, sidewall, wall_image, true);
	}

	/// <summary>
	/// Zeroes rank slots 0 to 2 for the current mode and level; in mode 0 a 0 also marks a slot as
	/// empty.
	/// </summary>
	public virtual void  createHighScore (){
		for(var i = 0; i<3;i++)
			PlayerPrefs.SetFloat(gameMode+"-"+Level+"-"+i,0);
	}

	/// <summary>
	/// Inserts the score by carrying displaced entries downward. In mode 1 higher wins, so {10, 7,
	/// 3} with 8 becomes {10, 8, 7} and 3 drops out; in mode 0 lower wins and a 0 slot counts as
	/// empty. Only changed slots are written, and the score parameter doubles as the swap
	/// temporary.
	/// </summary>
	public virtual void  setHighScore ( float score  ){
		var highscores = getHighScore ();
		float scoreDiff = score;
		for(var i =0; i<3;i++){
			
			if((object.Equals(gameMode, 1) && scoreDiff>=highscores[i])||
			   (object.Equals(gameMode, 0) && (scoreDiff<=highscores[i]||highscores[i]==0))){
				PlayerPrefs.SetFloat(gameMode+"-"+Level+"-"+i,scoreDiff);
				score = highscores[i];
				highscores[i] = scoreDiff;
				scoreDiff = score;
			}
		}
	}

	public virtual float[] getHighScore (){
		float[] highscores = new float[3];
		for(var i =0; i<3;i++){
			// PlayerPrefs.GetFloat returns 0 for a missing key, so an unsaved ranking reads as all
			// zeros.
			highscores[i] = PlayerPrefs.GetFloat(gameMode+"-"+Level+"-"+i);
		}
		return highscores;
	}

	/// <summary>
	/// Called from Start so that createwall is set before the first Update.
	/// </summary>
	public virtual void  Main (){createwall  = (Create_Wall)GetComponent(typeof(Create_Wall ) );}
}
