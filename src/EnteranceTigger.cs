/*
 * When a collider tagged Player or PoliceMan enters, every child of enemyArea is marked as inside
 * the area, which lets Enemy.Update start reacting. Jeeps whose path has not started are also set
 * moving. Every child must carry an Enemy component, or the loop throws.
 */
using UnityEngine;

public class EnteranceTigger : MonoBehaviour
{

    public GameObject enemyArea;

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PoliceMan")
        {
            for (int i = 0; i < enemyArea.transform.childCount; i++)
            {
                enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enterInArea = true;
                // Only jeeps are started here, and only when they have hoMove and onStart is
                // false, so a jeep already moving is not restarted.
                if (enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enemyType == Enemy.EnemyType.Jeep)
                {
                    if (enemyArea.transform.GetChild(i).transform.GetComponent<hoMove>() != null)
                    {
                        if (!enemyArea.transform.GetChild(i).transform.GetComponent<hoMove>().onStart)
                        {
                            enemyArea.transform.GetChild(i).transform.GetComponent<hoMove>().StartMove();
                        }
                    }
                }
            }
        }
    }
}
