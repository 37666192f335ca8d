/*
 * Simulates one wandering creature. Start looks up its body parts and scene targets by name and
 * tag and seeds random timers, so it must run before the other methods. FixedUpdate refreshes four
 * overlap-sphere collider arrays (ground, water, weighing objects, food) that Update and
 * OnCollisionStay read. Each frame, Update advances mood, hunger, size and sleep timers, re-rolls
 * an integer action code about every few seconds and turns or animates by that code, while
 * OnCollisionStay turns the code into a Rigidbody velocity. Once jumyou reaches 60, the creature
 * sits, shrinks every 3 seconds and is destroyed, possibly leaving a flower.
 */
using UnityEngine;

public class YukkuriMove : MonoBehaviour
{
	//幸せな時間
	public float shiawaseTime;
	/// <summary>
	/// Counts down in Update only while jumyou is below 60, and while positive it forces the
	/// animator speed to 2.
	/// </summary>
	public float gyakutaisareTime;
	//虐待された？
	public bool gyakutaiSareta;
	//捕まってる？
	public bool captured;
	//泣く時間、いじめられてから泣くまでの時間
	public float namidaTime;
	//幸せ時に色を変えるメッシュ
	private Transform sphere01;
	//いぢめられ状態で変える色
	private int skinNumber;
	//リストで作った色データ配列
	public Material[] otherMaterials;
	//花の親
	private GameObject parentFlower;
	//食べる音
	public GameObject eatSoundObj;
	//エサを食べる距離
	private float EsaRadius = 3f;
	/// <summary>
	/// Layers searched by the food overlap sphere of radius 3; every non-null hit counts as one
	/// bite when the creature eats.
	/// </summary>
	[SerializeField]
	private LayerMask whatIsEsa;
	//触れているGUIケーキ
	public Collider[] esaAruyo;
	//餌を食べたときの時間計測用
	private float esaTime;
	//お菓子
	private GameObject guiCake;
	//体重に影響のあるやつ
	[SerializeField]
	private LayerMask whatIsDrive;
	//体重に影響のあるやつを見る距離
	private float DriveRadius = 0.01f;
	//触れているオブジェクト
	public Collider[] drived;
	//紅魔館入り口
	private GameObject koya01;
	//永遠入り口
	private GameObject koya02;
	//車
	private GameObject car;
	//永琳のおうち
	private GameObject house;
	//ボール
	private GameObject ball;
	//発火装置
	private TorchCount torchCount;
	//くそ爆弾の親
	private GameObject bombParent;
	//燃えているか
	public bool burning;
	//水
	private GameObject water;
	//泣き声の時間
	private float nakiTime;
	//死んだ後に生む花
	public GameObject myFlowerObj;
	//寝るか伸びるか
	public int nerukaNobiru;
	//かいふくした時間をカウントする
	private float kaifuku;
	//体温とか体力的な
	private float tired;
	//自分のなき声オブジェクト
	public GameObject nakiSoundObj;
	//水音の間隔
	private float waterSoundTime;
	//水音を鳴らしてい？
	private bool waterStep;
	//水音
	public GameObject waterSoundObj00;
	/// <summary>
	/// Instantiated once per water-trigger entry and again on every splash while standing in water.
	/// </summary>
	public GameObject waterSoundObj;
	//水のレイヤーの処理
	[SerializeField]
	private LayerMask whatIsWater;
	/// <summary>
	/// Fixed radius, unlike the ground radius, which follows the body size each physics step.
	/// </summary>
	float waterRadius = 0.25f;
	/// <summary>
	/// When this array is empty, dry time accumulates in kaifuku, and 10 seconds of it clears the
	/// water tiredness.
	/// </summary>
	public Collider[] watered;
	//自分のナンバー
	public int mynumber;
	//子供の親
	private GameObject parentMain;
	/// <summary>
	/// Parent for newborns spawned from subKoObj; for mynumber other than 0 or 1 it is the same
	/// object as parentMain.
	/// </summary>
	private GameObject parentSub;
	//死ぬまでのカウント
	private float nowjumyoutime;
	//死ぬまで時間
	public float jumyou=0f;
	//寝るまでの時間
	public float sleepTime;
	//赤ちゃんのゆっくり
	public GameObject mainKoObj;
	//赤ちゃんのゆっくり
	public GameObject subKoObj;
	//無視音
	public AudioClip clip01;
	//しゃべる声
	public AudioClip clip02;
	//怯える声
	public AudioClip clip03;
	//おならしているか
	private bool onara=false;
	//うんこ
	public GameObject shitObj;
	//うんこを産む数
	private int unkoAmmo;
	//うんこアクション取る時間
	private float nowUnkoTime;
	//空腹度
	public int kuufuku;
	//空腹度の最大値
	public int maxKuufuku = 20;
	//子供
	private Transform child;
	//アニメーター
	private Animator animator;
	//何もリンクしないアニメの時
	public int actionType;
	//アクションしている時間
	public float nowActionTime;
	//体長
	public float taichou=0.5f;
	//動くスケール
	public float moveScale = 1f;
	//移動する方向
	private Vector3 moveVelocity;
	//地面に触れてるか
	private float groundedRadius = 0.25f;
	//地面を見るのに使ってるレイヤー
	[SerializeField]
	private LayerMask whatIsGround;
	//地面をチェックする位置
	private Transform groundCheck;
	//地面に触れている判定の所に入る
	public Collider[] grounded;

	/// <summary>
	/// transform.Find returns null for a missing child, so the body path, GroundCheck and the
	/// BombParent object must exist or these lookups throw before Update can run.
	/// </summary>
	void Start()
	{
		//幸せなときに変わるメッシュの場所
		sphere01 = this.transform.Find("Yukkuri01").transform.Find("Sphere01");
		//親を頭で数値を入れる
		if(mynumber ==0){
			// mynumber selects both newborn parents: 0 and 1 get two different parents, and any
			// other value uses one parent for both.
			parentMain = GameObject.Find("ParentReimu");
			parentSub = GameObject.Find("ParentMarisa");
		}
		else if(mynumber==1){
			parentMain = GameObject.Find("ParentMarisa");
			parentSub = GameObject.Find("ParentAlice");
		}
		else{
			parentMain = GameObject.Find("ParentAlice");
			parentSub = GameObject.Find("ParentAlice");
		}
		//自分に合った花の場所を探す
		if(mynumber ==0)
		{
			parentFlower = GameObject.Find("ParentFlowerReimu");
		}
		else if(mynumber==1)
		{
			parentFlower = GameObject.Find("ParentFlowerMarisa");
		}
		// parentFlower is set only for mynumber 0, 1 or 2, and it is read when the creature dies
		// and leaves a flower.
		if(mynumber==2)
		{
			parentFlower = GameObject.Find("ParentFlowerAlice");
		}
		//お菓子
		guiCake = GameObject.FindWithTag("GuiCake");
		//以下のやつの場所
		koya01 = GameObject.FindWithTag("Koya01");
		koya02 = GameObject.FindWithTag("Koya02");
		car = GameObject.FindWithTag("Car");
		house = GameObject.FindWithTag("House");
		ball = GameObject.FindWithTag("Ball");
		//ボム確認するとこ
		bombParent = GameObject.Find("BombParent");
		// torchCount.count above zero is treated every frame the same as burning, which causes
		// crying, no sleep and a dash.
		torchCount = bombParent.GetComponent<TorchCount>();
		water = GameObject.FindWithTag("Water");
		//寝る時間計測
		sleepTime = Random.Range(0f,180f);
		//なる音の高さ
		this.GetComponent<AudioSource>().pitch = Random.Range(1.1f,1.8f);
		//うんこカウント
		nowUnkoTime = Random.Range(0f,360f);
		// The integer overload excludes the maximum, so unkoAmmo starts at 1 to 5 and kuufuku at 0
		// to 9.
		unkoAmmo = Random.Range(1,6);
		//空腹度
		kuufuku = Random.Range(0,10);
		//アニメーター系
		child = transform.Find("Yukkuri01");
		animator = child.GetComponent<Animator>();
		//向きランダム
		transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
		// The code is drawn from -10 to 14. Codes -10 to -4 travel toward the car, house, ball or
		// the two koya targets, -3 to 14 are idle, spin, walk and dash variants, and 15 to 20 are
		// special states that only other logic sets.
		actionType = Random.Range(-10,15);
		// Ground checks sample around this child's position with a radius of half the body size.
		groundCheck = transform.Find ("GroundCheck");
		//泣き声ランダム
		nakiTime = Random.Range(0f,3f);
	}
	//UNITYのアップデート前に行う物理系の処理
	void FixedUpdate ()
	{
		//地面を見る区域
		groundedRadius = taichou/2;
		//地面を見るところに当たっているものを格納
		grounded = Physics.OverlapSphere (groundCheck.position, groundedRadius, whatIsGround);
		// Centred on the body, unlike the ground check, so water is sensed even while the creature
		// is in the air.
		watered = Physics.OverlapSphere (transform.position, waterRadius, whatIsWater);
		drived = Physics.OverlapSphere (transform.position, DriveRadius, whatIsDrive);
		// Refilled every physics step; Update only looks at it in the half-second eating step.
		esaAruyo = Physics.OverlapSphere (transform.position, EsaRadius, whatIsEsa);
	}
	//UNITYの常に行っている処理
	void Update()
	{
		//リンク状態で変わるとこ
		if(namidaTime>0f)
		{
			// namidaTime is in seconds; 10 or more shows the crying material, and any positive
			// value keeps the crying sound loop running.
			namidaTime-=Time.deltaTime;
		}
		//リンク状態で変わるとこ
		if(shiawaseTime>0f)
		{
			// Decays at one tenth of real time, so a value of 30 takes about 300 seconds to reach
			// zero; the happy material needs 30 or more, and the plain one returns only at zero or
			// below.
			shiawaseTime=shiawaseTime-Time.deltaTime/10f;
		}
		//死ぬまでじゃなきゃ
		if(jumyou<40f)
		{
			//泣いてない時に色変えて
			if(namidaTime <=0f)
			{if(skinNumber!=0 && shiawaseTime<=0f)
				{
					// otherMaterials needs at least four entries: 0 plain, 1 crying, 2 dying and 3
					// happy. skinNumber prevents reassigning the same material every frame.
					skinNumber = 0;
					sphere01.GetComponent<Renderer>().material = otherMaterials[0];
				}}
			//泣いてて色変えて
			if(namidaTime>=10f)
			{if(skinNumber!=1)
				{
					skinNumber = 1;
					sphere01.GetComponent<Renderer>().material = otherMaterials[1];
				}}
			//泣いてなくて幸せで泣いてて色変えて
			if(namidaTime <=0f)
			{if(skinNumber!=3 && shiawaseTime>=30f)
				{
					skinNumber = 3;
					sphere01.GetComponent<Renderer>().material = otherMaterials[3];
				}}
		}
		else if(skinNumber!=2)//死ぬ用の色
		{
			// From jumyou 40 on, the dying material replaces every mood colour.
			skinNumber = 2;
			sphere01.GetComponent<Renderer>().material = otherMaterials[2];
		}
		//体が大きすぎる前
		if(jumyou<60f)
		{

			//餌食べる時間をカウント
			esaTime+=Time.deltaTime;
			// Food is ignored for as long as the water object's AudioSource is playing.
			if(water.GetComponent<AudioSource>().isPlaying==false)
			{
			//餌の処理
			if(actionType!=16 && actionType!=15 && actionType != 17 && actionType !=18)
			{
			// The target-seeking part runs almost at once after a bite, and only the bite itself
			// waits for 0.5 seconds.
			if(esaTime>0.01f)
			{
			// While the Esa component holds a target, nowActionTime is reset to 0 every frame, so
			// the 8-second re-pick never fires and code 19 holds until the target is gone.
			if(guiCake.GetComponent<Esa>().esa != null)
			{
				actionType = 19;
				nowActionTime = 0f;
				Vector3 direction = new Vector3( guiCake.GetComponent<Esa>().esa.transform.position.x , transform.position.y,guiCake.GetComponent<Esa>().esa.transform.position.z);
				// The Slerp factor is applied per frame, so the turning speed depends on the frame
				// rate.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction - transform.position), 0.2f);
				// Every 0.5 seconds, each collider in esaAruyo is one bite. Two overlapping food
				// colliders give two sounds, kuufuku +2, taichou +0.02 and a cake scale drop of
				// 0.2.
				if(esaTime>0.5f)
				{
				esaTime=0f;
				foreach (Collider esaColl in esaAruyo) {
					// Check that the cake collider exists.
				if (esaColl) {
						//食べる音のオブジェの位置
					Vector3 sePos = guiCake.transform.position;sePos.y+=4f;
					// The sound is placed 4 units above the cake object, not above the food
					// target.
					GameObject sounde = Instantiate(eatSoundObj, sePos, Quaternion.identity);
					sounde.transform.position = sePos;
					//サイズ現象
					guiCake.GetComponent<Esa>().scale-=0.1f;
					//満腹度回復
					kuufuku++;
					//大きくなる
					taichou+=0.01f;
					//ちょっとおならする
					nowUnkoTime += 2.0f;
					// Each bite moves the dropping timer 2 seconds closer to its 360 threshold and
					// re-rolls the number of droppings to 1 to 5.
					unkoAmmo = Random.Range(1,6);
					//空腹度の最大値
					if(kuufuku >maxKuufuku)
					{
						// Keeps hunger capped at maxKuufuku, so eating past full has no further
						// effect.
						kuufuku = maxKuufuku;
					}
				}
				}
				}
			}
				}
			}
			}
				//空腹度が-10よりちいさい場合泣きが続く
			if((kuufuku < -10 && actionType!=16 && actionType!=15 && actionType != 17 && actionType !=18)
				||(water.GetComponent<AudioSource>().isPlaying==true && actionType!=16 && actionType!=15 && actionType != 17 && actionType !=18 && captured==false)
				|| burning || torchCount.count >0)
				{
					// The integer overload gives 10 to 29 seconds. It is re-applied every frame
					// while the condition holds, so namidaTime cannot fall below 10 until the
					// cause ends.
					namidaTime = Random.Range(10,30);
				
				}
			//泣きが続く
			if((kuufuku < -10 && actionType!=16 && actionType!=15 && actionType != 17 && actionType !=18)
				||(water.GetComponent<AudioSource>().isPlaying==true && actionType!=16 && actionType!=15 && actionType != 17 && actionType !=18 && captured==false)
				|| namidaTime>0f
				|| burning || torchCount.count >0)
			{
				// The first cry comes after 3 to 6 seconds and later ones every 3 to 6 seconds.
				// While burning, the burning block also adds deltaTime, so the interval is roughly
				// halved.
				nakiTime+=Time.deltaTime;
				if(nakiTime>6f)
				{
					nakiTime = Random.Range(0f,3f);
					GameObject nakiSound = Instantiate(nakiSoundObj);
					nakiSound.transform.position = transform.position;
				}
			}
			//水に入ってそうなとき
			if(water.GetComponent<AudioSource>().isPlaying==true)
			{
				//水を出る
				if(transform.position.z<18 && captured==false)
				{
					// While water flows and the creature is uncaptured below z 18, running codes 6
					// to 14 turn toward z 21 at the same x, and slower codes are promoted to dash
					// 6.
					if(actionType>=6 && actionType <=14)
					{
						//方向向いて
						Vector3 direction = new Vector3( transform.position.x , transform.position.y,21);
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction - transform.position), 0.1f);
					}
					else
					{
						//水から出たい外へ歩く
						if(actionType<6 || actionType==17 && animator.GetInteger("ActionType")==5)
						{
							// && binds tighter than ||, so this also wakes a sitting creature
							// whose animator currently plays state 5.
							actionType=6;
						}
					}
					//空腹度急回復
					if(kuufuku >=-10 && kuufuku<10)
					{
						// Any hunger from -10 to 9 jumps straight to 12 while escaping the water.
						kuufuku = 12;
					}
				}
			}
			//アニメーションのスピードを
			if(taichou <1)
			{
				// Animation speed bands by size: below 1 gives 2, then 1.5, 1, 0.75 and 0.5 up to
				// 4. taichou is capped at 4 later, so every living size falls in a band.
				animator.speed=2.0f;
			}
			if(taichou >=1 && taichou <1.5f)
			{
				animator.speed=1.5f;
			}
			if(taichou>=1.5f && taichou<3)
			{
				animator.speed=1.0f;
			}
			if(taichou>=3 && taichou<3.5f)
			{
				animator.speed=0.75f;
			}
			if(taichou>=3.5f && taichou<=4f)
			{
				animator.speed=0.5f;
			}
			//倒れている時間
			if(gyakutaisareTime >0)
			{
				// A positive knock-down timer overrides the size band and plays at speed 2.
				gyakutaisareTime -= Time.deltaTime;
				animator.speed = 2.0f;
			}
		}
		//体が大きすぎる時
		else
		{
			//アニメーションを死にそうなスピードに
			animator.speed = 0.03f;
		}
		if(water.GetComponent<AudioSource>().isPlaying==true && captured==false && jumyou<60f)
		{
			// Runs after the size bands, so flowing water always wins and sets speed 2 for a
			// living, uncaptured creature.
			animator.speed=2.0f;
		}
		//燃えているとき
		if(burning || torchCount.count >0)
		{
			// Zeroing sleepTime every frame keeps the 180-second sleep check from ever firing
			// while burning.
			nakiTime+=Time.deltaTime;
			//眠れない
			sleepTime=0f;
			//空腹度急回復
			kuufuku = 12;
			//体が大きすぎる時
			if(jumyou<60f)
			{
				//燃えるスピードを速く
				if(burning)
				{
				// Burning plays at speed 4 and torch-only at 3, overriding the water speed set
				// just above.
				animator.speed=4;
				}
				else animator.speed=3;
				//横へダッシュ
				if(actionType<6)
				{
					// Only codes below 6 become a dash; codes that already run keep their pattern.
					actionType=6;
				}
			}
		}
		//体が大きすぎる時死ぬ時間を過ぎてとき
		if(jumyou>=60f)
		{
			//死ぬまでの時間をカウント
			nowjumyoutime+=Time.deltaTime;
			//アクションしている時間を初期化
			nowActionTime =-999;
			//座らせる
			actionType = 17;
			//3秒経ったら
			if(nowjumyoutime >3f)
			{
				// Shrinks 0.04 every 3 seconds, so a creature of size 0.5 needs about 10 steps
				// (roughly 30 seconds) to reach 0.1, and one of size 4 needs nearly 5 minutes.
				nowjumyoutime = 0f;
				//小さくなる
				taichou-=0.04f;
			}
			//小さくなったら
			if(taichou<=0.1f)
			{
				//花を生む
				if(parentFlower.transform.childCount < 20 && captured==false)
				{
					// A flower is added only while its parent has fewer than 20 children and the
					// creature is uncaptured; the creature is destroyed either way.
					GameObject flower = Instantiate(myFlowerObj);
					flower.transform.position = transform.position;
					//生んだらくっつける
					flower.transform.parent = parentFlower.transform;
				}
				//消す
				Destroy(this.gameObject);
			}
		}
		//座ってなくて水が流れてない時か、水が流れていて外にいる時か、捕まってない時
		if((actionType!=17 && water.GetComponent<AudioSource>().isPlaying==false) || (water.GetComponent<AudioSource>().isPlaying==true && transform.position.z>=18 || captured==false)){
			//寝る時間をカウント
			sleepTime+=Time.deltaTime;
			//うんこ時間カウント
			nowUnkoTime+=Time.deltaTime;
		}
		// sleepTime grows in the block above whenever the creature is uncaptured, because the
		// final operand there stands alone. After 180 seconds it sleeps, unless it is in states 15
		// to 18.
		if(sleepTime>180 && actionType!=16 && actionType!=15 && actionType != 17 && actionType !=18)
		{
			//大きくなると寝たらはぐれてしまうので
			if(taichou >=4f)
			{
				// At maximum size, sleeping detaches the creature and starts the death sequence
				// instead of a normal rest.
				transform.parent=null;
				//死ji
				jumyou=60f;
			}
			
			// 0 or 1. With 0, state 17 plays animation 4; with 1, it plays 5 with X and Z rotation
			// frozen.
			nerukaNobiru = Random.Range(0,2);
			//寝る場所へ行く
			transform.LookAt(Camera.main.transform.position);
			//移動をなしに
			actionType = 17;
			//寝ているときしか進化できないRigidbodyのingこう制限しない
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			// Starting 20 to 40 seconds below zero means state 17 lasts 28 to 48 seconds before
			// the timer passes 8.
			nowActionTime = Random.Range(-40f,-20f);
		}
		//おならいっかいめ
		if(onara==true)
		{
			// onara is armed by state 15. Once the dropping timer passes 360, the creature
			// switches to 16, and the flag clears only when the ammo was already used up.
			if(nowUnkoTime>360 && actionType!=16 && actionType!=15 && actionType != 17 && actionType !=18)
			{
				if(unkoAmmo <= 0)
				{unkoAmmo = Random.Range(1,6);
				onara = false;}
				actionType = 16;
			}
		}
		//空腹度最大値
		if(kuufuku  < -20)
		{
			// Hunger below -20 runs the same sit-and-detach setup as a full-size sleep and sets
			// jumyou to 60, so the creature shrinks away.
			transform.LookAt(Camera.main.transform.position);
			actionType = 17;
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			nowActionTime = Random.Range(-40f,-20f);
			jumyou=60f;
			transform.parent=null;
		}
		//最大値超え
		if(taichou>4f)
		{taichou=4f;}
		//スケールにする
		transform.localScale = new Vector3(taichou,taichou,taichou);
		//アクションしてる時間
		nowActionTime+=Time.deltaTime;
		//移動先が-4あったら
		if(actionType==-4)
		{
			//でも移動先なくなったら
			if(ball==null)
			{
				//アクションタイプをダッシュに
				actionType=6;
				// A lost target becomes a dash lasting 1 to 8 seconds, since the timer starts at 0
				// to 7 and re-picks above 8.
				nowActionTime=Random.Range(0f,7f);
			}
			//追いかける
			else
			{
				// Every travel code shows the walking animation while its target exists.
				animator.SetInteger("ActionType", 1);
				//方向向いて
				Vector3 direction = new Vector3( ball.transform.position.x , transform.position.y,ball.transform.position.z);
				// The target's height is replaced with the creature's own, so it only yaws toward
				// the target.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction - transform.position), 0.2f);
			}
		}
		//移動先が-5あったら
		if(actionType==-5)
		{
			//でも移動先なくなったら
			if(house==null)
			{
				//アクションタイプをダッシュに
				actionType=6;
				nowActionTime=Random.Range(0f,7f);
			}
			//追いかける
			else
			{
				animator.SetInteger("ActionType", 1);
				
				Vector3 direction = new Vector3( house.transform.position.x , transform.position.y,house.transform.position.z);
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction - transform.position), 0.1f);
			}
		}
		//移動先が-6以下あったら
		if(actionType<=-6 || actionType<=-9 || actionType<=-10)
		{
			//でも移動先なくなったら
			if(car==null)
			{
				//アクションタイプをダッシュに
				actionType=6;
				// Codes -10 to -6, which include -7 and -8, all run this car branch.
				nowActionTime=Random.Range(0f,7f);
			}
			//追いかける
			else
			{
				// The aim point is the car position shifted one unit against the car's up vector
				// and one unit along its right vector.
				animator.SetInteger("ActionType", 1);
				//車にとりあえず指定
				Vector3 direction = car.transform.position;
				//上にオフセット
				direction -= car.transform.up;
				//右にオフセット
				direction += car.transform.right;
				//Y値は変えない
				direction.y=transform.position.y;
				//車に近づいたら
				if(Vector3.Distance( transform.position,car.transform.position)<3f)
				{
					//方向向いた時の場所が大きいなら0にして車の近く
					if(direction.x>=10 )
					{
					// Within 3 units of the car, any aim coordinate of magnitude 10 or more is
					// zeroed; for example (12, y, 5) becomes (0, y, 5).
					direction.x=0;
					}
					//負の方向の時は逆で0に
					else if(direction.x<=-10)
					{
						direction.x=0;
					}
					//方向向いた時の場所が大きいなら0にして車の近く
					if(direction.z >=10)
					{
						direction.z=0;
					}
					else if(direction.z <=-10)
					{
						direction.z=0;
					}
				}
				// For -7 and -8 this turn runs first, and the koya turns below then blend from the
				// result in the same frame.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction - transform.position), 0.1f);
			}
		}
		//移動先が-7あったら
		if(actionType==-7)
		{
			//でも移動先なくなったら
			if(koya01==null)
			{
				// Same fallback as the other targets: a dash for 1 to 8 seconds.
				actionType=6;
				nowActionTime=Random.Range(0f,7f);
			}
			else
			{
				animator.SetInteger("ActionType", 1);
				Vector3 direction = new Vector3( koya01.transform.position.x , transform.position.y,koya01.transform.position.z);
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction - transform.position), 0.1f);
			}
		}
		//移動先が-8あったら
		if(actionType==-8)
		{
			//でも移動先なくなったら
			if(koya02==null)
			{
				actionType=6;
				nowActionTime=Random.Range(0f,7f);
			}
			else
			{
				animator.SetInteger("ActionType", 1);
				Vector3 direction = new Vector3( koya02.transform.position.x , transform.position.y,koya02.transform.position.z);
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction - transform.position), 0.1f);
			}
		}

		if(captured == true)
		{if(actionType<0 || actionType==15)
			{
				// A captured creature in a travel, spin or fart state gets a timer of 999, which
				// forces a re-pick at the 8-second check in this same frame.
				nowActionTime = 999;
			}
		}
		//ストレス状態処理
		if(actionType == -3)
		{
			// Codes -3 to -1 share animator state 5; the two spinning ones turn at only 5 degrees
			// per second instead of 30.
			animator.SetInteger("ActionType", 5);
		}
		//クルクル　左
		if(actionType == -2)
		{
			animator.SetInteger("ActionType", 5);
			transform.Rotate(Vector3.up * 5 * Time.deltaTime, Space.World);
		}
		//クルクル　右
		if(actionType == -1)
		{
			animator.SetInteger("ActionType", 5);
			transform.Rotate(-Vector3.up * 5 * Time.deltaTime, Space.World);
		}
		//じっとしている
		if(actionType == 0)
		{
			animator.SetInteger("ActionType", 0);
		}
		//キョロキョロ 左
		if(actionType == 1)
		{
			animator.SetInteger("ActionType", 0);
			transform.Rotate(Vector3.up * 30 * Time.deltaTime, Space.World);
		}
		//キョロキョロ 　右
		if(actionType == 2)
		{
			animator.SetInteger("ActionType", 0);
			transform.Rotate(-Vector3.up * 30 * Time.deltaTime, Space.World);
		}
		//実線移動
		if(actionType == 3)
		{
			animator.SetInteger("ActionType", 1);
		}
		//クルクル
		if(actionType == 4)
		{
			animator.SetInteger("ActionType", 1);
			transform.Rotate(Vector3.up * 30 * Time.deltaTime, Space.World);
		}
		//クルクル
		if(actionType == 5)
		{
			animator.SetInteger("ActionType", 1);
			transform.Rotate(-Vector3.up * 30 * Time.deltaTime, Space.World);
		}
		//ダッシュ
		if(actionType >= 6 &&actionType <= 8)
		{
			animator.SetInteger("ActionType", 1);
		}
		//クルクルダッシュ
		if(actionType >= 9 && actionType <= 11)
		{
			animator.SetInteger("ActionType", 1);
			transform.Rotate(Vector3.up * 30 * Time.deltaTime, Space.World);
		}
		//クルクルダッシュ
		if(actionType >= 12 && actionType <= 14)
		{
			animator.SetInteger("ActionType", 1);
			transform.Rotate(-Vector3.up * 30 * Time.deltaTime, Space.World);
		}
		//おなら
		if(actionType == 15)
		{
			// Entering state 15 arms onara, which later turns the creature to dropping state 16
			// once its dropping timer passes 360.
			animator.SetInteger("ActionType", 2);
			onara = true;
		}
		//うんこ
		if(actionType == 16)
		{
			animator.SetInteger("ActionType", 3);
		}
		//おちつく
		if(actionType == 17)
		{
			// Dying, choosing 0 or crying gives animation 4; otherwise it is 5 with tipping
			// prevented.
			if(jumyou >= 60f || nerukaNobiru ==0 || namidaTime >0)
			{
			animator.SetInteger("ActionType", 4);
			}
			else
			{
				animator.SetInteger("ActionType", 5);
				//座らせるときに倒れないようにする
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX| RigidbodyConstraints.FreezeRotationZ;
			}
		}
		//びちゃ
		if(actionType == 18)
		{
			animator.SetInteger("ActionType", 6);
		}
		// Moving to food uses the walking animation; its speed and hop come from OnCollisionStay.
		if (actionType == 19) {
			animator.SetInteger ("ActionType", 1);
		}
		//おろおろ
		if(actionType == 20)
		{
			animator.SetInteger("ActionType", 7);
		}

		// Every action runs until nowActionTime passes 8, so a start value of 0 to 7 lasts 1 to 8
		// seconds and a negative one lasts longer.
		if(nowActionTime>8f)
		{
			//止まっている時屁をこく
			if(actionType == 15)
			{
				// Leaving state 15 adds one hunger point, lifts negatives to 0, and re-rolls any
				// value of 10 or more to 10 through maxKuufuku inclusive.
				kuufuku ++;
				if(kuufuku <0)
				{
					kuufuku = 0;
				}
				if(kuufuku>=10)
				{
					kuufuku = Random.Range(10,maxKuufuku+1);
				}

				actionType = Random.Range(-10,15);
				//移動系の時
				if(actionType >= -9 &&actionType <= -4)
				{
					//日時が特定の範囲の時
					if(actionType ==-9 && actionType ==-10 || (actionType <=-6 || actionType <=-4 ))
					{
						// Every code from -9 to -4 meets actionType<=-4, so travel starts 20 to 40
						// seconds below zero. -10 falls outside the range and gets 0 to 7.
						nowActionTime = Random.Range(-40f,-20f);
					}
					else
					{
						nowActionTime = Random.Range(-20f,-10f);
					}
				}
				else
				{
					nowActionTime = Random.Range(0f,7f);
				}
			}
			//休憩してる時うんこをする
			else if((actionType == 16 && unkoAmmo >0) ||nowUnkoTime >360)
			{
				//うんこのサイズが一定の時
				if(unkoAmmo == 1 && taichou>=2f && taichou <=3.5f)
				{
					//花と同じように親から20以下にしたら
					if(transform.parent.childCount < 20)
					{
					//うんこのサイズが一定の時で部屋でナンバー違うなら
					if(Random.Range(0,6) <=4)
					{
						// Offspring come only with the last dropping, at size 2 to 3.5 with fewer
						// than 20 siblings. Five of the six rolls of 0 to 5 land here, and the
						// happy skin 3 picks the sub child.
						if(skinNumber != 3)
						{
							GameObject nima = Instantiate(mainKoObj);
							//サイズ小さくしておく
							nima.GetComponent<YukkuriMove>().taichou = 0.5f;
							// The child's size is set right after Instantiate so its Update scales
							// it from 0.5, and the scale is also set now so it appears small at
							// once.
							nima.transform.localScale = new Vector3(0.5f , 0.5f , 0.5f);
							Vector3 nimaPos = transform.position;
							// The child appears one body size above the parent's position.
							nimaPos.y += taichou;
							nima.transform.position = nimaPos;
							nima.transform.parent = parentMain.transform;
						}
						else
						{
							//肌色で別の位置の時
							GameObject nima = Instantiate(subKoObj);
							//サイズ小さくしておく
							nima.GetComponent<YukkuriMove>().taichou = 0.5f;
							nima.transform.localScale = new Vector3(0.5f , 0.5f , 0.5f);
							Vector3 nimaPos = transform.position;
							nimaPos.y += taichou;
							nima.transform.position = nimaPos;
							nima.transform.parent = parentSub.transform;
						}
					}
					else
					{
						//20以下なら同じように肌色で別の位置の時
						if(parentSub.transform.childCount < 20)
						{
							//小サイズから
							GameObject nima = Instantiate(subKoObj);
							// In the one-in-six case, the sub child is spawned only if parentSub
							// itself has fewer than 20 children.
							nima.GetComponent<YukkuriMove>().taichou = 0.5f;
							nima.transform.localScale = new Vector3(0.5f , 0.5f , 0.5f);
							Vector3 nimaPos = transform.position;
							nimaPos.y += taichou;
							nima.transform.position = nimaPos;
							nima.transform.parent = parentSub.transform;
						}
					}
					}
				}
				//うんこを産む
				GameObject pu = Instantiate(shitObj);
				//位置を自分の体から出す
				Vector3 shitPos = transform.position;
				// Droppings appear 2 units above the body, whatever its size.
				shitPos.y += 2f;
				pu.transform.position = shitPos;
				//産むうんこ数
				unkoAmmo--;
				//何もしないから後で回避し会う
				actionType =16;
				nowActionTime =Random.Range(0f,7f);
				//うんこ時間リセット
				nowUnkoTime = Random.Range(0f,120f);
			}
			//座っている時
			else if(actionType == 17)
			{
				//向きランダム
				transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
				//倒れないように回転を制限する
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX| RigidbodyConstraints.FreezeRotationZ;
				//寝る時間をランダムに
				sleepTime =Random.Range(0,120);
				// Waking from state 17 re-rolls sleepTime to 0 to 119, so the next sleep comes
				// after 61 to 180 counted seconds.
				actionType = Random.Range(-10,15);
				//移動系の時
				if(actionType >= -9 &&actionType <= -4)
				{
					//日時が特定の範囲の時
					if(actionType ==-9 && actionType ==-10 || (actionType <=-6 || actionType <=-4 ))
					{
						nowActionTime = Random.Range(-40f,-20f);
					}
					else
					{
						nowActionTime = Random.Range(-20f,-10f);
					}
				}
				else
				{
					nowActionTime = Random.Range(0f,7f);
				}
			}
			else
			{
				
				// Every ordinary re-pick costs one hunger point. Starting at 9, thirty picks bring
				// it to -21, which triggers starvation.
				kuufuku --;
				//アクションタイプランダム
				actionType = Random.Range(-10,15);
				//移動系の時
				if(actionType >= -9 &&actionType <= -4)
				{
					//日時が特定の範囲の時
					if(actionType ==-9 && actionType ==-10 || (actionType <=-6 || actionType <=-4 ))
					{
						nowActionTime = Random.Range(-40f,-20f);
					}
					else
					{
						nowActionTime = Random.Range(-20f,-10f);
					}
				}
				else
				{
					nowActionTime = Random.Range(0f,7f);
				}
			}
			
		}


		//水の処理
		foreach (Collider wedColl in watered ) {
			// Check that the water collider exists.
			if (wedColl) {
				// Both timers advance once per overlapping water collider, so two water colliders
				// run them twice as fast.
				waterSoundTime -=Time.deltaTime;
				//なき声バージョン
				tired+=Time.deltaTime;
				// More than 20 seconds of accumulated water time starts the death sequence; the
				// value resets only after 10 dry seconds.
				if(tired > 20 && jumyou < 60)
				{
				//方向向いて
				transform.LookAt(Camera.main.transform.position);
				actionType = 17;
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				//座らせる
				nowActionTime = Random.Range(-40f,-20f);
				//死ぬ時間
				jumyou=60f;
				//はぐれる
				transform.parent=null;
				}
				//なき声バージョンここまで
				//水に落ちた時回転させて死ぬ時間をカウント
				if(waterSoundTime <=0f && jumyou<60f)
				{
					// The splash runs every 0.5 to 1.5 seconds of water time, and each one adds 1
					// to jumyou, moving the creature toward the 40 and 60 thresholds.
					transform.Rotate(Vector3.up * 30 * Time.deltaTime, Space.World);
					//座っていたら
					if(actionType == 17)
					{
						//寝込ませて
						sleepTime =Random.Range(0,120);
						//びちゃびちゃにして
						actionType = 18;
						// A sitting creature is stood up facing a random way before the splash.
						nowActionTime = Random.Range(0f,2f);
						//向き変えて
						transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
						//倒れないようにして
						GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX| RigidbodyConstraints.FreezeRotationZ;
					}


					//水音の間隔
					waterSoundTime = Random.Range(0.5f,1.5f);
					//移動先リセット
					moveVelocity = Vector3.zero;
					//びちゃびちゃ
					actionType = 18;
					// The splash state lasts 0.5 to 8 seconds, and the dropping timer is pushed
					// back to 0 to 120.
					nowActionTime =Random.Range(0f,7.5f);
					nowUnkoTime = Random.Range(0f,120f);
					//上へ跳ねる
					moveVelocity += new Vector3(GetComponent<Rigidbody>().velocity.x, 10, GetComponent<Rigidbody>().velocity.z);
					GetComponent<Rigidbody>().velocity = moveVelocity;
					//音流してから
					GameObject Sound = Instantiate(waterSoundObj);
					Sound.transform.position = transform.position;
					// Each splash plays both the water sound and a cry at the body position.
					GameObject nakiSound = Instantiate(nakiSoundObj);
					nakiSound.transform.position = transform.position;
					//6/26次死ぬまでの時間をプラス
						jumyou++;
				}
			}//そうじゃない時回復
		}
		// kaifuku is not cleared on re-entering water, so dry time from separate visits adds up
		// toward the 10 seconds.
		if (watered.Length == 0)
		{
			kaifuku+=Time.deltaTime;
			// Ten seconds out of the water clears the accumulated water tiredness.
			if(kaifuku>10)
			{
				kaifuku=0;
				tired=0;
			}
		}

		
	}
	//コリジョンにいる時の処理
	void OnCollisionStay ()
	{
		//虐待されてないとき
		if(gyakutaiSareta==false)
		{
			// Velocity is written once per ground collider, always with the same value, so no
			// ground hit means no steering. gyakutaiSareta disables steering entirely.
			foreach (Collider gridColl in grounded) {
				// Check that grounded exists.
				if (gridColl) {
					//移動先リセット
					moveVelocity = Vector3.zero;



					//移動先決める
					//走る時
					if(actionType >= 6 && actionType <= 14 ||(actionType>=-10 && actionType<=-4 || actionType==19))
					{
						//走らない時
						if(actionType >-4 && actionType != 19)
						{
						// Codes 6 to 14 move at moveScale; travel codes -10 to -4 and food code 19
						// move at twice that.
						moveVelocity += transform.forward * moveScale;
						}
						//走る時
						else
						{moveVelocity += transform.forward *(2.0f * moveScale);}
					}

					//歩く時
					//ごちゃごちゃ位置をこれぐらいにしたら
					if(actionType >= 3 && actionType <= 14 || actionType==18|| (actionType>=-10 && actionType<=-5 || actionType == 19 && guiCake.GetComponent<Esa>().esa!=null))
					{
						//もどろに行く瞬間と走りの時に浮く
						if(actionType!=19 || (actionType==19 && Vector3.Distance(transform.position,guiCake.GetComponent<Esa>().esa.transform.position) >4))
						moveVelocity += new Vector3(0, 5, 0);
						// A hop of +5 upward is added for codes 3 to 14, 18, -10 to -5 and food
						// code 19, for which it only applies beyond 4 units. Each weighing
						// collider and being captured each take 5 back off.
						foreach (Collider driveColl in drived) {
							// Check that the drive collider exists.
							if (driveColl) {
								//体重に影響を与えるやつに乗ったら
								moveVelocity -= new Vector3(0, 5, 0);
							}
						}
						if(captured == true)
						{
							moveVelocity -= new Vector3(0, 5, 0);
						}
						//おしゃべり
						if(this.GetComponent<AudioSource>().isPlaying==false && Random.Range(0,20)==1 && kuufuku >=-30)
						{
							
							// With a 1-in-20 chance per contact frame while silent and hunger is
							// at least -30, sp of 0 to 9 picks clip01 for 0 to 6 (7 in 10) and
							// clip02 otherwise.
							int sp = Random.Range(0,10);
								if(sp<=6)
								{
									this.GetComponent<AudioSource>().clip = clip01;
								}
								else
								{
									this.GetComponent<AudioSource>().clip = clip02;
								}
							this.GetComponent<AudioSource>().Play();
						}
					}
					//移動先代入
					GetComponent<Rigidbody>().velocity = moveVelocity;
				}
			}
		}
	}
	//水の判定に入ったら
	void OnTriggerEnter(Collider col)
    {
		//水だったら
		if (col.gameObject.tag == "Water" && waterStep==false) {
			
			// waterStep allows one entry sound until the trigger is exited again, even if several
			// water colliders are entered.
			waterStep = true;
			GameObject Sound = Instantiate(waterSoundObj);
			Sound.transform.position = transform.position;
		}
    }
	//水の判定から出たら
	void OnTriggerExit(Collider col)
    {
		//水オブジェだったら
		if (col.gameObject.tag == "Water" && waterStep==true) {
			// Clears on leaving any water-tagged trigger, so the next entry plays the sound again.
			waterStep = false;
		}
    }
}
