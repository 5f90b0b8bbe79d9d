/*
 * Loads a StartApp ad at start, and quits when Escape is released unless the wrapper's back-press
 * handler returns true.
 */
using UnityEngine;
using StartApp;


	public class StartAppBackPlugin : MonoBehaviour
	{
		void Start () {
		StartAppWrapper.loadAd ();
		}

		void Update()
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				if(!StartAppWrapper.onBackPressed(gameObject.name))
					exit();
			}	
		}

		//Exit the app
		private void exit()
		{
			Application.Quit();
		}
	}
