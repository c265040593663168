/*
 * Runs one enemy's behaviour and death. Start caches scene objects and makes every Rigidbody under
 * the enemy kinematic. While the game runs, Update switches the enemy to firing according to
 * enemyType, once the player is firing inside the area. The EnemyFiring timers on the same object
 * drive the shots. HitMe resolves a kill only once, choosing a running death, a head, body or
 * blast death, or a jeep explosion, and then schedules Destroy. State is shared through static
 * GameConstants flags and the public hit flags.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Holds the Rigidbodies found by GetComponentsInChildren, which includes the enemy's own body;
    /// Start sets all of them to kinematic.
    /// </summary>
    protected Component[] components;
    protected Component[] colliders;

    public float fireRate = 0.1f;
    public float StartBeginTime = 2;
    public GameObject allEnemies;
    public GameObject myFPS;
    public Transform target_fps;
    public bool killByBlast = false;
    public FPS player;
    public GameObject weapon;
    public GameObject Blast_Prefeb;
    /// <summary>
    /// Set true by the first HitMe call so the kill is counted once. Update and fireIfRunning stop
    /// acting once it is true.
    /// </summary>
    public bool isHit;
    /// <summary>
    /// HitMe gives a head hit priority over a body hit and clears the flag after playing the death.
    /// </summary>
    public bool isHitInHead;
    public bool isHitInBody;
    public GameObject blastAudio;
    protected float nextFire = 0.0f;
    protected GameObject prefab_timer = null;
    protected Timer shootingTimer;
    /// <summary>
    /// Starting health, copied into enemyCurrentHealth by Start; decreaseHealth divides by it, so
    /// it must not be zero.
    /// </summary>
    public float enemyTotalHealth = 6;
    /// <summary>
    /// Full width of the health bar; the bar's x scale is this value minus the fraction of health
    /// lost.
    /// </summary>
    float localScaleX = 1.0f;

    /// <summary>
    /// Set when Update freezes animations for pause, so the running branch restores their speed
    /// once and then clears it.
    /// </summary>
    private bool wasPaused = false;

    public GameObject enemyHealthBar;
    public float enemyCurrentHealth = 0;
    public float enemyLife;
    /// <summary>
    /// Once true after a non-jeep kill, Update pins the model at deadEnemyPos on every frame until
    /// the object is destroyed.
    /// </summary>
    bool isBulletHit = false;
    /// <summary>
    /// Static, so every Enemy shares it; each Start overwrites it with its own first child.
    /// </summary>
    static Transform deer;
    Vector3 deerPos;
    Vector3 deadEnemyPos;
    public float speed = 0.0015f;
    public bool firing;   
    int pointCount = 6;
    public GameObject jeepFiringPoint;
    /// <summary>
    /// Seconds a RunAndFire enemy runs before fireIfRunning stops it and starts firing.
    /// </summary>
    int runAndFireDelay = 5;
    float pathLength = 20;
    float pointDeviation = 3.0f;
    public EnemyType enemyType;

    /// <summary>
    /// Update only reacts to the player while this is Walk or Idle.
    /// </summary>
    public CurrentAnimation currentAnimation_;

    /// <summary>
    /// HitMe compares this to "Run Loop" and "Jump" to choose the running death, so it must hold
    /// the playing clip's exact name.
    /// </summary>
    public string animationName;

    /// <summary>
    /// Starts at 1 and is raised on the first RunAndFire pass, so the switch to running runs once.
    /// </summary>
    int walkingCount = 1;

    RaycastHit hit;
    Vector3 targetPosition;
    public GameObject headText;
    public bool enterInArea = false;
    public GameObject prefeb_explosion;
    public int CustomForce;
    private Vector3[] path;
    private Vector3 rootPosition;
    GameObject particle;
    bool isForceApplied = false;

    // Use this for initialization
    void Start()
    {
        headText = GameObject.Find("HeadshotText2").gameObject;
        enemyCurrentHealth = enemyTotalHealth;
        // Child 0 is the model; every animation, scale and position change below goes through it.
        deer = transform.GetChild(0);

        prefab_timer = GameObject.FindGameObjectWithTag("Timer");
        weapon = GameObject.Find(GameConstants.SelectedWeaponName);

        // Below level 6, player keeps the value assigned in the scene or through SetPlayer.
        if (GameConstants.levelNo >= 6)
            player = GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>();
        // Kinematic bodies ignore physics forces, so the enemy and its parts move only through
        // code or animation.
        components = GetComponentsInChildren<Rigidbody>();
        colliders = GetComponentsInChildren<SphereCollider>();
        //Set the isKinematic Mode On
        for (int i = 0; i < components.Length; i++)
        {
            components[i].GetComponent<Rigidbody>().isKinematic = true;
        }
        // Starts as the enum name, for example "Walk", until an animation event or HitMe replaces
        // it.
        animationName = currentAnimation_.ToString();
    }



    /// <summary>
    /// Returns the name of the model's default clip, not necessarily the one playing.
    /// </summary>
    public string GetAnimation(){
        return transform.GetChild(0).GetComponent<Animation>().clip.name;
    }
    void PlaceCharacter()
    {
        RaycastHit hit = new RaycastHit();
        // cast ray
        if (Physics.Raycast(transform.GetChild(0).position ,-Vector3.up , out hit))
        {                   
            
        }
    }
    /// <summary>
    /// Turns on the enemy's second child, index 1.
    /// </summary>
    public void EnableEnemyCamera()
    {
        transform.GetChild(1).gameObject.SetActive(true);
    }

    public void HitMe()
    {
        // The guard makes repeat calls do nothing. The first call raises the global kill count,
        // stores it in PlayerPrefs and reports it to the player.
        if (isHit == false)
        {
            isHit = true;
            GameConstants.totalKills++;
            PlayerPrefs.SetInt("TotalKills", GameConstants.totalKills);
            PlayerPrefs.Save();
            // At level 6 and above the player is looked up again through the selected weapon
            // before the kill is credited.
            if (GameConstants.levelNo >= 6)
                player = GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>();

            player.SetTotalKills(GameConstants.totalKills);

            // Running death: the model is mirrored, plays run_death and keeps its last position.
            // Unless the hit was a headshot, the RedDeer child gets the wounded texture. This
            // branch never destroys the object.
            if (animationName == "Run Loop" || animationName == "Jump")
            {
                GameConstants.isSlowMotionBullet = false;
                transform.GetChild(0).GetComponent<Animation>().Stop();
                // Negating the x scale mirrors the model, for example from 1 to -1, so run_death
                // plays facing the other way.
                transform.GetChild(0).localScale = new Vector3(-transform.GetChild(0).transform.localScale.x, transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.localScale.z);
                transform.GetChild(0).GetComponent<Animation>().Play("run_death");
                animationName = "run_death";
                Debug.Log("Animation Name1" + transform.GetChild(0).GetComponent<Animation>().clip.name);
                // Saving the position and setting isBulletHit lets Update hold the model still
                // while the death animation plays.
                deadEnemyPos = transform.GetChild(0).position;
                isBulletHit = true;
                if (GameConstants.wasHeadShot==false)
                {
                    GameObject redDeer = transform.GetChild(0).FindChild("RedDeer").gameObject;
                    redDeer.transform.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Images/deerwounded", typeof(Texture));
                }
            }
            else
            {             
                GameConstants.isSlowMotionBullet = false;
                isBulletHit = true;
                // Non-jeep enemies check head, then body, then blast. If none is set, only
                // isBulletHit and the slow-motion flag change, with no death animation or Destroy.
                if (enemyType != EnemyType.Jeep)
                {
                    if (isHitInHead == true)
                    {
                        headText.transform.GetChild(0).gameObject.SetActive(true);

                        if (enemyType != EnemyType.Stand)
                            transform.GetComponent<hoMove>().Stop();
                        deadEnemyPos = transform.GetChild(0).position;
                        gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);

                        // Models whose name contains "03" play Death at 0.3 speed; all others play
                        // at 1.
                        if (transform.GetChild(0).gameObject.name.Contains("03"))
                            transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 0.3f;
                        else
                            transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 1.0f;
                        transform.GetChild(0).GetComponent<Animation>().Play("Death");
                        animationName = "Death";
                        
                        // The headshot text shows for 1 second, which ends before the 2-second
                        // Destroy, so the coroutine can hide it. wasHeadShot is reset for the next
                        // shot.
                        isHitInHead = false;     
                        StartCoroutine(DisableHeadShotText());
                        Destroy(transform.gameObject, 2);
                        GameConstants.wasHeadShot = false;
                    }
                    else if (isHitInBody == true)
                    {                       
                        // Unlike the head branch, this checks that hoMove exists before stopping
                        // it.
                        if (enemyType != EnemyType.Stand && transform.GetComponent<hoMove>() != null)
                            transform.GetComponent<hoMove>().Stop();                 
                        deadEnemyPos = transform.GetChild(0).position;
                        gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);

                        if (transform.GetChild(0).gameObject.name.Contains("03"))
                            transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 0.3f;

						// Only "03" and "Rifle_Anims_Done" models get an explicit Death speed
						// here; other models keep whatever speed Death last had.
						if (transform.GetChild(0).gameObject.name.Contains("Rifle_Anims_Done"))                        
                            transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 1.0f;
						
						transform.GetChild(0).GetComponent<Animation>().Play("Death");						
						animationName = "Death";
						isHitInBody = false;
						Destroy(transform.gameObject, 2);
                    }
                    else if (killByBlast)
                    {                   
                                               
                        // Blast deaths stop hoMove whatever the enemy type and keep the object 3
                        // seconds instead of 2.
                        if (transform.GetComponent<hoMove>() != null)
                            transform.GetComponent<hoMove>().Stop();
                        
                        deadEnemyPos = transform.GetChild(0).position;
                        gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);

                        if (transform.GetChild(0).gameObject.name.Contains("03"))
                            transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 0.3f;
                        if (transform.GetChild(0).gameObject.name.Contains("Rifle_Anims_Done"))
                            transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 1.0f;
                        transform.GetChild(0).GetComponent<Animation>().Play("Death");
                        animationName = "Death";
                        killByBlast = false;
                        Destroy(transform.gameObject, 3);

                    }
                }
                else
                {
                    // Jeep death: path stopped, explosion spawned and removed after 3 seconds,
                    // blast sound played, upward push and spin animation, jeep destroyed after 2
                    // seconds. The local particle hides the field of the same name.
                    if (transform.GetComponent<hoMove>() != null)
                        transform.GetComponent<hoMove>().Stop();

                    enterInArea = false;

                    // make blast sound
                    GameObject particle = (GameObject)Instantiate(prefeb_explosion, transform.position, Quaternion.identity);
                    blastAudio.GetComponent<AudioSource>().Play();

                    Destroy(particle, 3.0f);
                    
                    // The force is straight up; for example, CustomForce 500 gives (0, 500, 0).
                    transform.GetComponent<Rigidbody>().AddForce(Vector3.up * CustomForce);
                    transform.GetChild(0).GetComponent<Animation>().Play("JeepBlastRotation");                 
                    deadEnemyPos = transform.GetChild(0).position;
                    gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);
                    isHitInBody = false;
                    Destroy(transform.gameObject, 2);

                }
            }


        }
    }
    /// <summary>
    /// Hides the headshot text one second after HitMe shows it.
    /// </summary>
    IEnumerator DisableHeadShotText()
    {
        // yield on a new YieldInstruction that waits for 1 second.
        yield return new WaitForSeconds(1);
        headText.transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Fires only if the enemy was not hit, killed or blasted during the delay.
    /// </summary>
    IEnumerator fireIfRunning(int mydelay)
    {           
        yield return new WaitForSeconds(mydelay);
        if (isHit == false && isHitInHead == false && isHitInBody == false && killByBlast == false)
        {
            // Stops the path, faces the player and starts the EnemyFiring countdown. Setting
            // firing keeps Update turning the enemy toward the player.
            transform.GetComponent<hoMove>().Stop();
            transform.LookAt(target_fps);
            transform.GetChild(0).GetComponent<Animation>().Play("Firing");
            animationName = "Firing";
            firing = true;
            GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
        }
    }

    /// <summary>
    /// Waits a fixed 3 seconds and starts firing with no hit checks, without setting firing or
    /// animationName.
    /// </summary>
    IEnumerator enabledFiring()
    {
        yield return new WaitForSeconds(3);

        transform.GetComponent<hoMove>().Stop();
        transform.LookAt(target_fps);
        transform.GetChild(0).GetComponent<Animation>().Play("Firing");
        GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
    }


    // Update is called once per frame
    void Update()
    {
        
        // Each enemy turns its own health bar to face the player.
        if (transform.Find("enemyhealth") != null)
            transform.Find("enemyhealth").LookAt(target_fps);

        // All five conditions must hold; pause, game over, fire disabled or an objective screen
        // fall through to the branches below.
        if (isHit == false &&
            GameConstants.isGamePaused == false &&
            GameConstants.isGameOver == false &&
            GameConstants.isFireEnabled == true &&
            GameConstants.isShowingObjective == false)
        {
        
            if (currentAnimation_ == CurrentAnimation.Walk || currentAnimation_ == CurrentAnimation.Idle)
            {
                // The enemy reacts only while the player exists, is firing and enterInArea is set;
                // types Firing and none never react here.
                if (enemyType != EnemyType.Firing &&
                    enemyType != EnemyType.none &&
                    player != null && player.playerisfiring &&enterInArea == true)
                {

                    // The firing flag makes the switch to firing happen once. A blast kill instead
                    // stops both EnemyFiring timers and calls HitMe.
                    if (enemyType == EnemyType.StandAndFire)
                    {
                        if (firing == false)
                        {
                            transform.GetComponent<hoMove>().Stop();
                            transform.LookAt(target_fps);
                            transform.GetChild(0).GetComponent<Animation>().Play("Firing");
                            animationName = "Firing";
                            GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
                            firing = true;
                        }
                        if (killByBlast)
                        {                           
                            GetComponent<EnemyFiring>().enemyFireTime.Stop();
                            GetComponent<EnemyFiring>().FiringTime.Stop();
                            HitMe();
                        }
                        else if (firing == true && isHitInBody == false && isHitInHead == false)
                        {
                            transform.LookAt(target_fps);
                        }
                    }
                    // On the first pass, clears every stop point, raises path speed to 7, swaps
                    // the walk clip for RunLoop and schedules firing after runAndFireDelay
                    // seconds.
                    if (enemyType == EnemyType.RunAndFire)
                    {
                        if (walkingCount == 1)
                        {
                            walkingCount++;
                            for (int i = 0; i < transform.GetComponent<hoMove>().StopAtPoint.Length; i++)
                            {
                                transform.GetComponent<hoMove>().StopAtPoint[i] = 0;
                            }
                            transform.GetComponent<hoMove>().ChangeSpeed(7);
                            transform.GetComponent<hoMove>().walkAnim = transform.GetChild(0).GetComponent<Animation>().GetClip("RunLoop");
                            StartCoroutine(fireIfRunning(runAndFireDelay));
                        }
                        if (killByBlast)
                        {
                            GetComponent<EnemyFiring>().enemyFireTime.Stop();
                            GetComponent<EnemyFiring>().FiringTime.Stop();
                            HitMe();
                        }
                        else if (firing == true && isHitInBody == false && isHitInHead == false)
                        {
                            transform.LookAt(target_fps);
                        }
                    }
                    // No flag guards this, so Firing is played and the timer restarted on every
                    // frame while the enemy is unhurt.
                    if (enemyType == EnemyType.Stand)
                    {
                        if (isHitInBody == false && isHitInHead == false)
                        {
                            transform.LookAt(target_fps);
                            transform.GetChild(0).GetComponent<Animation>().Play("Firing");
                            animationName = "Firing";
                            GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
                        }
                    }
                    // A jeep aims its firing point rather than its body at the player.
                    if(enemyType == EnemyType.Jeep) {

                        jeepFiringPoint.transform.LookAt(target_fps);
                        GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
                    }
                }
                // Restores speed 1 on every state after a pause; levels 9 and 10 skip both the
                // freeze and the restore.
                if (wasPaused)
                {
                    wasPaused = false;
                    Animation anim = transform.GetChild(0).GetComponent<Animation>();
                    if (GameConstants.levelNo != 9 && GameConstants.levelNo != 10)
                    {
                        foreach (AnimationState state in anim)
                        {
                            state.speed = 1;
                        }
                    }
                }
            }
              // Runs every active frame, whatever the animation state or enemy type.
              PlaceCharacter();      
        }
        else if (GameConstants.isShowingObjective == false &&
            GameConstants.isFireEnabled == true &&
            GameConstants.isGamePaused == true)
        {
            // Pausing sets every animation state's speed to 0 so it holds its frame; wasPaused is
            // set even on levels 9 and 10.
            Animation anim = transform.GetChild(0).GetComponent<Animation>();
            if (GameConstants.levelNo != 9 && GameConstants.levelNo != 10)
            {
                foreach (AnimationState state in anim)
                {
                    state.speed = 0;
                }
            }
                wasPaused = true;
        }
        else if (GameConstants.isSlowMotionBullet == true)
        {
            if (enemyType == EnemyType.Helicopter)
            {
            }

            
        }
        else if (GameConstants.isGameOver)
        {          
            if (enemyType == EnemyType.Helicopter)
            {
            }

        }
        else
        {
            
            if (enemyType == EnemyType.Helicopter)
            {
          
            }
        }
        // Pinning runs after all branches, so the model stays put even while paused or after game
        // over.
        if (isBulletHit)
        {
            GameObject model = transform.GetChild(0).gameObject;
            if (enemyType != EnemyType.Jeep)
            {
                model.transform.position = deadEnemyPos;
            }
        }
    }

    public static void resumeAnimations()
    {
    }
	/// <summary>
	/// Only Walk and Idle change behaviour in Update.
	/// </summary>
	public enum CurrentAnimation{ Walk,Idle,Death1,Death2,Hit,firEffect};
	/// <summary>
	/// HitMe treats Jeep apart from all others, and Stand skips the hoMove stop on a headshot.
	/// </summary>
	public enum EnemyType{StandAndFire,RunAndFire,RunFireRun,Stand,Helicopter,Jeep,Firing,none};
    /// <summary>
    /// Destroys the whole enemy object after one second.
    /// </summary>
    public void destroyDeer()
    {
        Destroy(this.gameObject,1);
    }

    /// <summary>
    /// Lets a caller supply the FPS when Start's level-6 lookup does not apply.
    /// </summary>
    public void SetPlayer(FPS p)
    {
        player = p;
    }

    public FPS GetPlayer()
    {
        return player;
    }

    public float GetHealth()
    {
        return enemyCurrentHealth;
    }

    /// <summary>
    /// Only works before the kill. A headshot empties health and hides the bar; otherwise, with no
    /// headshot, the weapon's kill power is taken off.
    /// </summary>
    public void decreaseHealth()
    {
        
        if ( isHit== false && GameConstants.wasHeadShot==false)
        {            
            // Example: total 6 and kill power 2 give current 4, enemyLife 1 - 4/6 ≈ 0.33 and bar x
            // ≈ 0.67. Health below zero clamps the bar to 0.
            enemyCurrentHealth -= GameConstants.SelectedWeaponKillPower;         
            enemyLife = (1 - (enemyCurrentHealth / enemyTotalHealth));
            enemyHealthBar.transform.localScale = new Vector3(Mathf.Clamp01(localScaleX - enemyLife), enemyHealthBar.transform.localScale.y, enemyHealthBar.transform.localScale.z);

        }
        else if (GameConstants.wasHeadShot==true)
        {
            // Health 0 gives enemyLife 1 and bar width 0, before the bar and its parent are
            // hidden.
            enemyCurrentHealth = 0;
            enemyLife = (1 - (enemyCurrentHealth / enemyTotalHealth));
            enemyHealthBar.transform.localScale = new Vector3(Mathf.Clamp01(localScaleX - enemyLife), enemyHealthBar.transform.localScale.y, enemyHealthBar.transform.localScale.z);
            enemyHealthBar.transform.parent.gameObject.SetActive(false);
            enemyHealthBar.SetActive(false);
        }       
        
    }

    /// <summary>
    /// Clones the object tagged "Timer" that Start found and sets its duration, so it needs Start
    /// to have run first.
    /// </summary>
    Timer CreateTimer(int delay_)
    {
        GameObject timerObj = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer timerScr = (Timer)timerObj.GetComponent("Timer");
        timerScr.SetTimeDuration(delay_);


        return timerScr;

    }
}
