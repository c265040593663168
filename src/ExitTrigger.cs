/*
 * When Player or PoliceMan enters, every enemy in enemyArea loses enterInArea, both fire timers
 * stop, and non-jeeps go idle. Any child still under enemyArea fails the mission. Otherwise, from
 * level 6, control passes to the policeman camera and his path. Start must cache the player and,
 * from level 6, the police objects by tag before this runs.
 */
using UnityEngine;

public class ExitTrigger : MonoBehaviour {

	public GameObject enemyArea;
	public GameObject mainCamera;
	GameObject policeManCamera,policeMan;
    FPS fpsPlayer;
    /// <summary>
    /// Once false it stays false, so a later entry cannot switch cameras after a failure.
    /// </summary>
    bool notFailed = true;
	// Use this for initialization
	void Start () {
        fpsPlayer = mainCamera.transform.GetComponent<GamePlay>().GetSelectedWeaponComponent();
        if (GameConstants.levelNo >= 6)
        {
            policeManCamera = GameObject.FindGameObjectWithTag("PoliceCamera").gameObject;
            policeMan = GameObject.FindGameObjectWithTag("PoliceMan").gameObject;
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerEnter(Collider other)
    {

		if (other.gameObject.tag == "Player" || other.gameObject.tag == "PoliceMan")
        {
			for ( int i = 0 ; i< enemyArea.transform.childCount; i++){				
                enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enterInArea = false;
                enemyArea.transform.GetChild(i).transform.GetComponent<EnemyFiring>().FiringTime.Stop();
                enemyArea.transform.GetChild(i).transform.GetComponent<EnemyFiring>().enemyFireTime.Stop();
                if (enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enemyType != Enemy.EnemyType.Jeep)
                {
                    enemyArea.transform.GetChild(i).transform.GetChild(0).transform.GetComponent<Animation>().Play("Idle");
                }
			}
            // Destroy is delayed, so an enemy killed less than 2 seconds earlier still counts as a
            // child and fails the mission.
            if (enemyArea.transform.childCount > 0)
            {
                Debug.Log("Mission Failed by Exit Trigger");
                GameConstants.isGameOver = true;
                GameConstants.isWrongKilled = true;
                GameConstants.isTimeUp = false;
                fpsPlayer.MissionFailed();
                notFailed = false ;
            }
            // From level 6 a zoomed weapon zooms out, the main camera is swapped for the police
            // camera, and his current firing point is shown. His path then resumes with RunLoop
            // faded in over 0.1 seconds.
            if (GameConstants.levelNo >= 6 && notFailed)
            {
                
                if(fpsPlayer.isZoom == true)
                    fpsPlayer.zoomOut();
               GameConstants.FiringMode = true;
                mainCamera.transform.GetComponent<Camera>().enabled = false;
                policeManCamera.transform.GetComponent<Camera>().enabled = true;
                policeMan.transform.GetComponent<PlayerMovement>().firingPoint[policeMan.transform.GetComponent<PlayerMovement>().currentFiringPoint].SetActive(true);
                policeMan.transform.GetComponent<hoMove>().Resume();
                policeMan.transform.GetComponent<Animation>().CrossFade("RunLoop", 0.1f);
            }

		}

	}

}
