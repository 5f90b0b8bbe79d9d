/*
 * A pickup that adds timeExtend seconds to the TimeScript on goTime when an object tagged Player
 * enters its trigger.
 */
using UnityEngine;

public class TimeIncrease : MonoBehaviour
{
    public GameObject goTime;
    public float timeExtend;
    void Start()
    {

    }

    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            print("Triggered");
            goTime.GetComponent<TimeScript>().totalTime += timeExtend;
            // Turning the pickup off stops it from adding time again.
            gameObject.SetActive(false);
        }
    }
}
