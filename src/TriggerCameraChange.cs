/*
 * Handles the car's trigger contacts by tag. A jump cube switches to a separate camera in slow
 * motion until a CamOff trigger brings back the driving camera. Coins raise the GUIManager count,
 * water shows the fail panel after a delay, and the finish calls MissionComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyRoads3D;

public class TriggerCameraChange : MonoBehaviour
{
    public GameObject Cam;
    public GameObject CamCube;
    public GameObject rccCam;
    public GUIManager GUIManagerInstance;
    public GameObject FailPanel;
    public float speed;
    public bool AutoCarMove;
    int w;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "JumpCube")
        {
            Cam.SetActive(true);
            CamCube.SetActive(true);
            rccCam.SetActive(false);
            Time.timeScale = 0.3f;
        }
        if (col.gameObject.tag == "CamOff")
        {
            Cam.SetActive(false);
            CamCube.SetActive(false);
            rccCam.SetActive(true);
            Time.timeScale = 1f;
        }
        if (col.gameObject.tag == "Coin")
        {
            // The count is kept in GUIManager and is written to PlayerPrefs only when
            // MissionComplete saves it.
            GUIManagerInstance.Coin++;
            GameObject.FindGameObjectWithTag("CoinText").GetComponent<Text>().text = GUIManagerInstance.Coin + "";
            col.gameObject.SetActive(false);
        }
        if (col.gameObject.tag == "CloseCollider")
        {
            GameObject.FindGameObjectWithTag("CoinText").GetComponent<Text>().text = GUIManagerInstance.Coin + "";
        }
        if (col.gameObject.tag == "WaterTriggerFailed")
        {
            Time.timeScale = 0.3f;
            // Invoke runs on scaled time, so at a time scale of 0.3 this 0.3 second delay lasts
            // about one real second.
            Invoke("FailPanelWait",0.3f);
        }
        if (col.gameObject.tag == "Finish")
        {
            GUIManagerInstance.MissionComplete();
        }
    }
    public void FailPanelWait()
    {
        FailPanel.SetActive(true);
        AdsManager.Instance.ShowInterstitial();
    }
}
