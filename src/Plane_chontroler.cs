/*
 * Steers and advances the player object each physics step. Update latches Space and Escape
 * presses; FixedUpdate consumes them to toggle pause or restart through Game_Controler's shared
 * situation field, and on Android to quit. While playing, it sets the z rotation from the touch
 * position on Android or turns it with the keyboard axes elsewhere. The rotation is clamped to 180
 * plus or minus limitangle, and the object moves along its up vector by speed. speedUP raises that
 * speed, which also scales keyboard turning.
 */
using UnityEngine;

[AddComponentMenu("MyScript/PlaneControler")]
/*
PlaneController用C#スクリプト(メイン平面)
 */
[System.Serializable]
public class Plane_Controler : MonoBehaviour {

	//平面の移動速度,傾斜角度の限界値など
	public float limitspeed = 100;//最大spd
	public float limitangle = 70;//最大限界角度 ANIMATIONのものと合わせる
	public float DefaultSpeed = 0.2f;//移動速度のデフォルト値
	public float speed = 0.2f;
	public float angle = 0;//現在の角度
	public float d_angle;
	public float sensitivity_keyboard = 10;//キーボード感度の調整
	public object se;

	GameObject maincamera;
	Game_Controler gameControler;
	SimpleFracture simplefracture;
	//操縦している平面そのもの
	GameObject plane;
	//操縦している平面オブジェクト(自分)につけられたテクスチャ
	//(つまり、自分の頭につけられた帽子)
	GameObject plane_texture;
	//FixedUpdateは1フレームに0回にも2回にもなるので、キーの押下はUpdateで覚えておく
	bool key_space;
	bool key_escape;



	// Use this for initialization
	public virtual void  Start (){
		maincamera = GameObject.Find("Main Camera").gameObject;
		gameControler = (Game_Controler)maincamera.GetComponent("Game_Controler");

		//角度を限界まで傾けた時の前進移動距離から1フレームごとの角角度増加量を計算
		limitangle = 70;
		// With limitangle 70 this gives 0.56; keyboard turning multiplies it by
		// sensitivity_keyboard, for 5.6 degrees per step at default speed.
		d_angle = limitangle * 2 / 250;//x とりあえず250フレームで回転できるように

		//上下反転
		transform.up = transform.up * -1;
		//180度回転
		Vector3 euler = transform.eulerAngles;
		// A z of 180 is the level heading that all the clamping and snapping below measure from.
		euler.z = 180;
		transform.eulerAngles = euler;
		se =  Resources.Load("Sounds/click_yes");
	}

	public virtual void  Update (){
		if(Input.GetKeyDown(KeyCode.Space))key_space = true;
		if(Input.GetKeyDown(KeyCode.Escape))key_escape = true;
	}

	public virtual void  FixedUpdate (){
		bool space = key_space, escape = key_escape;
		// Clearing the flags right after copying them makes each press act only once.
		key_space = key_escape = false;
		//ポーズ機能
		if(space){
			NGUITools.PlaySound((AudioClip)se);
			if(gameControler.situation == 0){
				Application.LoadLevel("Game");
				// Besides reloading the scene, this reruns gameStart on the current controller
				// through Start.
				gameControler.Start();
			}else if(gameControler.situation == 1){
				gameControler.situation = 2;//pause
			}else{
				gameControler.situation = 1;
			}
		}

		//Android用
		if(Application.platform == RuntimePlatform.Android){
			if(escape){
				Application.Quit();
			}
		}
			
		
		if(gameControler.situation == 1){

				// Reset every step, so a keyboard turn lasts only while a key is held and does not
				// build up.
				angle = 0;
				

				//キーボードの場合 -1..0..+1
				if(Application.platform == RuntimePlatform.Android){
					float center_x = Screen.width/2;//画面中央のX座標
					int deadzone_width = 200;//真ん中が不感帯なので 不感帯の幅
					// A touch left of center gives a positive angle, and full tilt is reached 100
					// pixels before each edge. On a 1080-wide screen, x = 100 gives 440/880*140 =
					// 70.
					float touch_angle = (center_x - Input.mousePosition.x)/(Screen.width-deadzone_width)*2*limitangle;//角度 max = angle ,min = -1*angle
					if (-limitangle >= touch_angle){
						touch_angle = -limitangle;
					}else if(touch_angle >= limitangle){
						touch_angle = limitangle;
					}
					Debug.Log(touch_angle);
					Vector3 euler = transform.eulerAngles;
					euler.z = touch_angle-180;
					transform.eulerAngles = euler;

				}else{
					float Horizontal = Input.GetAxis("Horizontal");
					float Vertical = Input.GetAxis("Vertical");
					float angle_z = transform.eulerAngles.z;
					// Pressing down steers back toward level; if the rotation reaches or crosses
					// 180, the heading snaps to exactly 180.
					if(Vertical<0){
						float z_former = angle_z;
						if(angle_z < 180){
							angle += d_angle*sensitivity_keyboard;
						}else if(angle_z > 180){
							angle -= d_angle*sensitivity_keyboard;
						}
						// Turn rate is scaled by speed/DefaultSpeed, so a faster object turns
						// proportionally faster.
						transform.Rotate(0,0,angle*(speed/DefaultSpeed));
						if(!((transform.eulerAngles.z-180)*(z_former-180)>0)){
							Vector3 euler = transform.eulerAngles;
							euler.z = 180;
							transform.eulerAngles = euler;
						}
					}else{
						if(Horizontal < 0){
							angle += d_angle*sensitivity_keyboard;
						}else if (Horizontal > 0){
							angle -= d_angle*sensitivity_keyboard;
						}
						transform.Rotate(0,0,angle*(speed/DefaultSpeed));
					}
				}


				// eulerAngles.z lies in 0 to 360, so z-180 is the signed tilt from level.
				if(transform.eulerAngles.z-180 >= limitangle){
					Vector3 euler = transform.eulerAngles;
					euler.z = limitangle + 180;
					transform.eulerAngles = euler;
				}else if(transform.eulerAngles.z-180 <= -limitangle){
					Vector3 euler = transform.eulerAngles;
					euler.z = -limitangle + 180;
					transform.eulerAngles = euler;
				}
				//平面の前進移動
				transform.position = transform.position + transform.up*speed;
				//進行方向の横ぶれを防ぐ
				Vector3 pos = transform.position;
				pos.z = 0;
				transform.position = pos;
		}
	}

	/// <summary>
	/// Each call raises both the forward step and the keyboard turn rate.
	/// </summary>
	public virtual void  speedUP (){speed += 0.005f;}
	
	public virtual void  destroyPlane (){}
	public virtual void  Main (){}
}
