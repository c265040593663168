/*
 * Drives one enemy's gunfire through two Timers cloned from the object tagged "fireTimer".
 * enemyFireTime counts the wait before a burst, and FiringTime spaces the shots in it. When the
 * wait ends, the burst starts, and each shot flashes the muzzle effect and plays the sound. After
 * totalBulletToFire shots the player may be damaged and the wait starts again. Enemy and the
 * triggers start and stop these timers from outside.
 */
using UnityEngine;

public class EnemyFiring : MonoBehaviour
{
    GameObject prefab_timer = null;
    public Timer enemyFireTime;
    public Timer FiringTime;
	public float StartBeginTime = 2;  
    public float StartTimeDelay = 10;
    public float FireTimeDelay = 1;
    public int totalBulletToFire = 10;
    /// <summary>
    /// Counts shots in the current burst; with totalBulletToFire 10, shots at counts 0 to 8
    /// increment it and the shot at 9 ends the burst, giving 10 shots.
    /// </summary>
    public int toggleCount;
    public GameObject prefab_fireEffect,rightFireMuzzel,leftFireMuzzel;
    public GameObject fireAudio;
    Enemy enemyScript;
    int selectedBullet;

    FPS player;
    // Use this for initialization
    void Start()
    {
        prefab_fireEffect.SetActive(false);
        // Both timers are clones of this object, so it must exist when Start runs.
        prefab_timer = GameObject.FindGameObjectWithTag("fireTimer");
        enemyScript = transform.GetComponent<Enemy>();
        enemyFireTime = CreateTimer(StartBeginTime);
        FiringTime = CreateTimer(FireTimeDelay);
    }
    void Update()
    {

        // A dead or blasted enemy stops both timers every frame, so nothing outside can keep it
        // shooting.
        if (enemyScript.isHit == true || enemyScript.killByBlast == true)
        {
            enemyFireTime.Stop();
            FiringTime.Stop();
            prefab_fireEffect.SetActive(false);
            return;
        }
        // Hiding the effect each frame means it shows only on the frames where a shot fires.
        prefab_fireEffect.SetActive(false);
        if (enemyFireTime.Toggle())
        {           
            enemyFireTime.Stop();            
            FiringTime.StartTimer();
        }
        if (FiringTime.Toggle())
        {          
            prefab_fireEffect.transform.LookAt(enemyScript.target_fps);            
            prefab_fireEffect.SetActive(true);            
            fireAudio.transform.GetComponent<AudioSource> ().Play ();
            // A burst ends on reaching totalBulletToFire - 1, because the count starts at 0.
            if (toggleCount >= totalBulletToFire - 1)
            {               
                FiringTime.Stop();
                // Integer Range excludes 8, so this yields 3 to 7; only 5, 6 or 7 hurt the player,
                // 3 chances in 5.
                selectedBullet = UnityEngine.Random.Range(3,8);
                
                if (selectedBullet > 4) {

                    player = GameObject.Find(GameConstants.SelectedWeaponName).gameObject.GetComponent<FPS>();
                    if(GameConstants.isFireEnabled == true)
                        player.DoDamage();
                }
                enemyFireTime.StartTimer();
                // Replaces the StartBeginTime duration with StartTimeDelay, so the first burst
                // comes after 2 seconds and later bursts after 10 by default.
                enemyFireTime.SetTimeDuration(StartTimeDelay);
                toggleCount = 0;
            }
            else {              
                toggleCount++;
            }
        }

        
        
    }

    Timer CreateTimer(float delay_)
    {      
        GameObject timerObj = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer timerScr = (Timer)timerObj.GetComponent("Timer");
        timerScr.SetTimeDuration(delay_);                
        return timerScr;
    }
}
