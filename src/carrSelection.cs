/*
 * Drives a six-car selection screen. Next hides every car, advances CarIndex with wraparound,
 * shows the new car with its lock overlays, and redraws three rows of stat bars. Each car's bar
 * counts come from its CarsInfo entry, where x, y and z stand for top speed, acceleration and
 * handling. Unlock state is read from PlayerPrefs, keyed by each car's GameObject name.
 */
using UnityEngine;

public class carrSelection : MonoBehaviour {
	public GameObject[] Cars;
	public GameObject NextButton;
	public  GameObject PrevButton;
	public Manager ManagerInstance;
	public int CarIndex;
	/// <summary>
	/// One entry per car. Each component is an inclusive last bar index, so x = 3 lights
	/// Topspeed[0] through Topspeed[3].
	/// </summary>
	public Vector3[] CarsInfo;
	public  GameObject[] Topspeed;
	public  GameObject[] Acceleration;
	public  GameObject[] Handling;
	/// <summary>
	/// Bars are filled here only when starting on car 0; any other start index leaves them
	/// unchanged.
	/// </summary>
	void Start () {
		if(CarIndex == 0)
		{
			for(int i = 0 ;i<=CarsInfo[CarIndex].x;i++)
			{
		 	Topspeed[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].y;i++)
			{
				Acceleration[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].z;i++)
			{
				Handling[i].SetActive(true);
			}
		}
	}
	void Update () {
	}
	public void Next()
	{
		foreach(GameObject CurCar in Cars)
		{
			CurCar.SetActive(false);
		}
		CarIndex++;
		// Wraps after the sixth car: 5 steps to 6, which resets to 0.
		if (CarIndex > 5)
		{
			CarIndex = 0;
		}
		Cars [CarIndex].SetActive (true);

		// Hides all six cars' lock overlays, so that only the current car's overlay is shown next.
		for(int  i = 0 ;i<= 5 ;i++)
		{
		ManagerInstance.CarsLock[i].SetActive(false);
		}
		ManagerInstance.CarsLock [CarIndex].SetActive (true);
		ManagerInstance.SelectLock.SetActive(true);
		// GetInt returns 0 for a missing key, so a car stays locked until its name is stored with
		// the value 1.
		if(PlayerPrefs.GetInt(Cars [CarIndex].name) == 1)
		{
			ManagerInstance.CarsLock [CarIndex].SetActive (false);
			ManagerInstance.SelectLock.SetActive(false);
		}



		// Clears every bar first, so a car with fewer bars doesn't keep the previous car's extra
		// bars lit.
		foreach(GameObject CursImg in Topspeed)
		{
			CursImg.SetActive(false);
		}
		foreach(GameObject CursImg in Acceleration)
		{
			CursImg.SetActive(false);
		}
		foreach(GameObject CursImg in Handling)
		{
			CursImg.SetActive(false);
		}
		if(CarIndex == 0)
		{
			for(int i = 0 ;i<=CarsInfo[CarIndex].x;i++)
			{
				Topspeed[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].y;i++)
			{
				Acceleration[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].z;i++)
			{
				Handling[i].SetActive(true);
			}
		}
		if(CarIndex == 1)
		{
			for(int i = 0 ;i<=CarsInfo[CarIndex].x;i++)
			{
				Topspeed[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].y;i++)
			{
				Acceleration[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].z;i++)
			{
				Handling[i].SetActive(true);
			}
		}
		if(CarIndex == 2)
		{
			for(int i = 0 ;i<=CarsInfo[CarIndex].x;i++)
			{
				Topspeed[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].y;i++)
			{
				Acceleration[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].z;i++)
			{
				Handling[i].SetActive(true);
			}
		}
		if(CarIndex == 3)
		{
			for(int i = 0 ;i<=CarsInfo[CarIndex].x;i++)
			{
				Topspeed[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].y;i++)
			{
				Acceleration[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].z;i++)
			{
				Handling[i].SetActive(true);
			}
		}
		if(CarIndex == 4)
		{
			for(int i = 0 ;i<=CarsInfo[CarIndex].x;i++)
			{
				Topspeed[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].y;i++)
			{
				Acceleration[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].z;i++)
			{
				Handling[i].SetActive(true);
			}
		}
		if(CarIndex == 5)
		{
			for(int i = 0 ;i<=CarsInfo[CarIndex].x;i++)
			{
				Topspeed[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].y;i++)
			{
				Acceleration[i].SetActive(true);
			}
			for(int i = 0 ;i<=CarsInfo[CarIndex].z;i++)
			{
				Handling[i].SetActive(true);
			}
		}
		print(CarIndex);
	}
}
