/*
 * When this object enters a collider tagged "Trigers", it hides both cube triggers and shows
 * HalfTxt for two seconds.
 */
using UnityEngine;

public class TriggerCounter : MonoBehaviour {

	public GameObject Cubetrigger1 ,Cubetrigger2 , HalfTxt ;

	void Halfcmplt1()
	{
		HalfTxt.SetActive(true);
	}
	void Halfcmplt2()
	{
		HalfTxt.SetActive(false);
	}

	void OnTriggerEnter(Collider col)
	{
		
		if (col.gameObject.tag == "Trigers")
		{
			Cubetrigger2.SetActive(false);
		Cubetrigger1.SetActive(false);
			Invoke("Halfcmplt1" , 0);
			Invoke("Halfcmplt2" , 2);
		}
	}
}
