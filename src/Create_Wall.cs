/*
 * Builds the course as a downward-growing column of cube walls under the Walls hierarchy. Start
 * caches the tilt limit and resets the shared static farest_wallend, the lowest y the course has
 * reached. makeNextWall picks a gap x from the previous gap, extends the side walls by one segment
 * through makeSideWall (which moves farest_wallend down), then calls makePairWall. makePairWall
 * makes two blocking walls with an invisible trigger in the gap. makeWall handles creation,
 * parenting and texturing for every piece, and makeGoalWall caps the course.
 */
using UnityEngine;

[AddComponentMenu("MyScript/CreateWall")]
/*
for createWall
 */
[System.Serializable]
public class Create_Wall : MonoBehaviour {
	
	GameObject walls;
	GameObject plane;
	Plane_Controler plane_ctrl;
	public static float limit_angle;
	public int wallNum;
	//ステージ生成時にまとめて生成
	public static int farest_wallend;
	/// <summary>
	/// Previous gap as {x, top y, x, bottom y}, written by makeScoreSpace and read by makeNextWall
	/// to place the next gap.
	/// </summary>
	float[] last_scorewall = new float[4];
	

	// Use this for initialization
	public virtual void Start (){
		
		last_scorewall = new float[4];
		walls = GameObject.Find("Walls");
		plane = GameObject.Find("MyPlane");
		plane_ctrl = (Plane_Controler)plane.GetComponent("Plane_Controler");
		limit_angle = plane_ctrl.limitangle;
		wallNum = 0;
		farest_wallend = 100;
	}

	/// <summary>
	/// The name also picks the parent, and any name other than the two side-wall names goes under
	/// PairWall. Texture tiling is world size divided by 5 on each axis.
	/// </summary>
	public virtual GameObject makeWall(string name, float[] pos, float[] scale, string texture_pass){
		//new wall/////////

		//オブジェクト作成
		GameObject myWall = GameObject.CreatePrimitive(PrimitiveType.Cube);
		myWall.AddComponent("Wall_Controler");
		myWall.name = pos[1].ToString("f1") + " " + name;
		myWall.tag = "Wall";

		//親オブジェクトの設定
		if (name == "SideWall_L"){
			walls = GameObject.Find("Walls/SideWall_L");
		}else if(name == "SideWall_R"){
			walls = GameObject.Find("Walls/SideWall_R");
		}else{
			walls = GameObject.Find ("Walls/PairWall");
		}
		myWall.transform.parent = walls.transform;

		//位置,大きさを設定
		myWall.transform.localPosition = new Vector3(pos[0], pos[1], 2.5f);
		myWall.transform.localScale = new Vector3(scale[0], scale[1], 10);

		//マテリアル適用
		myWall.renderer.material = (Material)Resources.Load(texture_pass);
		myWall.renderer.material.mainTextureScale = new Vector2(myWall.transform.lossyScale.x/5,myWall.transform.lossyScale.y/5);

		return myWall;
	}
	public virtual void makeScoreSpace(string name, float[] pos, float[] scale, bool speedup){
		GameObject scoreSpace = makeWall(name,pos,scale,null);

		scoreSpace.renderer.enabled = false;
		scoreSpace.collider.isTrigger = true;
		
		if(speedup)scoreSpace.tag = "SpeedUP";
		else scoreSpace.tag = "ScoreSpace";
		// For a 0.4-wide gap at x 0.1, y -4, height 8, this stores {0.1, 0, 0.1, -8}.
		last_scorewall = new float[]{pos[0],pos[1]+scale[1]/2,pos[0],pos[1]-scale[1]/2};
	}
	public virtual void makeGoalWall(){
		float[] scale = {1,50};
		float[] pos = {0,farest_wallend - scale[1]/2};

		var goalWall = makeWall("GoalWall",pos,scale,"GoalWall");
		goalWall.tag = "GoalWall";
		makeSideWall(pos[1],50,"SideWall");
	}
	public virtual void makePairWall(float[] pos, float[] scale, string texture_pass, bool speedup){
		wallNum = wallNum+1;
		makeScoreSpace("ScoreSpace",pos,scale,speedup);
		float[] localpos = null;
		float[] localscale = null;
		//左の壁(Wall_L)
		localpos = new float[]{(pos[0]-scale[0]/2-0.5f)/2,pos[1]};
		localscale = new float[]{Mathf.Abs(Mathf.Abs(localpos[0])-0.5f)*2,scale[1]};
		makeWall("Wall_L",localpos,localscale, texture_pass);

		//右の壁(Wall_R)
		localpos = new float[]{(pos[0]+scale[0]/2+0.5f)/2, pos[1]};
		localscale = new float[]{Mathf.Abs(Mathf.Abs(localpos[0])-0.5f)*2,scale[1]};
		makeWall("Wall_R", localpos, localscale,texture_pass);
	}
	public virtual void makeSideWall(float y_pos, float y_scale,string texture_pass){
		//左の壁(Wall_L)
		float[] pos = {0,y_pos};
		float[] scale = {1,y_scale};
		var sideWall_L = makeWall("SideWall_L",pos,scale,texture_pass);

		//右の壁(Wall_R)
		var sideWall_R =makeWall("SideWall_R", pos, scale,texture_pass);

		// Replaces the tiling makeWall set, this time without the divisor of 5.
		sideWall_L.renderer.material.mainTextureScale = new Vector2(sideWall_L.transform.lossyScale.x,sideWall_L.transform.lossyScale.y);
		sideWall_R.renderer.material.mainTextureScale = new Vector2(sideWall_R.transform.lossyScale.x,sideWall_R.transform.lossyScale.y);

		// Bottom edge of the new side walls, truncated toward zero by the int cast;
		// makeSideWall(15, 30) sets it to 0, and each segment moves it further negative.
		farest_wallend = (int)(y_pos-y_scale/2);

	}
	public virtual void makeNextWall(float wallheight, float spacewidth, float nextrange, float center,string sidewall_texture, string wall_texture, bool speedup){
		//next = 壁同士の距離
		//base = 前壁から幾何学的に予測できる壁の場所
		//range = 前壁から幾何学的に予測できる壁の幅
		if(speedup) wall_texture="Wall_SpdUP";
		float fieldarea = 0.5f;
		// Candidate gap range from the previous gap's x, segment length, wall height, gap width
		// and the tangent of limit_angle as given, scaled by 1/23. Each end is then pulled back
		// inside the field half-width of 0.5.
		float[] basewall_R = {(last_scorewall[0]-nextrange*Mathf.Tan(limit_angle)+spacewidth*2)/23 ,(last_scorewall[2]+wallheight*Mathf.Tan(limit_angle)-spacewidth*2)/23};
		if(!(basewall_R[0] >= -fieldarea))basewall_R[0] = -fieldarea+spacewidth/2;
		if(!(fieldarea >= basewall_R[1]+spacewidth))basewall_R[1] = fieldarea-spacewidth/2;

		float rand_pos;
		// A center outside ±0.5, such as the -1 used in endless play, picks a random x in the
		// range; any other center is used as is.
		if( center < -fieldarea || center > fieldarea )
			rand_pos= Random.Range(basewall_R[0], basewall_R[1]);
		else
			rand_pos = center;
		if(basewall_R[1] - spacewidth < -fieldarea || basewall_R[0] + spacewidth > fieldarea)
		Debug.Log("("+basewall_R[0]+","+basewall_R[1]+") -> "+rand_pos+"   "+limit_angle);
		// Computed before makeSideWall lowers farest_wallend, so the pair wall's top lines up with
		// the segment top. From 0 with height 8 and range 16, the walls span 0 to -8, the side
		// walls 0 to -16, and farest_wallend ends at -16.
		float[] pos = {rand_pos, farest_wallend - wallheight/2};//新しく生成する壁の中心座標
		float[] scale= {spacewidth, wallheight};
		makeSideWall(farest_wallend - nextrange/2 , nextrange, sidewall_texture);
		makePairWall(pos, scale,wall_texture, speedup);
	}

	public virtual void Main (){
	}
}
