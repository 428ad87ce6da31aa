/*
 * Reacts to any collider entering this wall, and only while Game_Controler.situation is 1: the
 * wall's tag picks scoring, a speed-up of the plane, a goal, or a crash that ends the game. Start
 * finds both controllers through the objects named Main Camera and MyPlane, which must exist by
 * then.
 */
using UnityEngine;

[AddComponentMenu("MyScript/WallControler")]
/*
WallController用C#スクリプト(Create_Wallが全ての壁に付ける)
 */
[System.Serializable]
public class Wall_Controler : MonoBehaviour {

	GameObject maincamera;
	Game_Controler gameControler;
	GameObject plane;
	Plane_Controler plane_ctrl;

	// Use this for initialization
	public virtual void  Start (){
		maincamera = GameObject.Find("Main Camera");
		gameControler = (Game_Controler)maincamera.GetComponent("Game_Controler");
		plane = GameObject.Find("MyPlane");
		plane_ctrl = (Plane_Controler)plane.GetComponent("Plane_Controler");
	}

	//平面が壁に触れた時 (プレイ中のみ)
	public virtual void  OnTriggerEnter (Collider other){
		if(gameControler.situation != 1)return;
		if(gameObject.tag == "ScoreSpace"){
			gameControler.scoreUp();//隙間を通過
		}else if(gameObject.tag == "SpeedUP"){
			plane_ctrl.speedUP();
		}else if(gameObject.tag == "GoalWall"){
			gameControler.gameOver(true);//ゴール
		}else if(gameObject.tag == "Wall"){
			//衝突 スコアアタックは記録、タイムアタックはリタイア
			gameControler.gameOver(object.Equals(gameControler.gameMode, 1));
		}
	}

	public virtual void  Main (){}
}
