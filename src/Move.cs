/*
 * Moves the player object sideways to follow the viewer's head or camera rotation every frame, and
 * spawns one ball with a fixed push when asked. It also loads a saved high score into a text label
 * on start. It provides button handlers to mute or unmute the audio source named "Audio", recenter
 * the Cardboard view and quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public class Move : MonoBehaviour {

    public GameObject player;
    public GameObject ball;
    /// <summary>
    /// Static, so it is shared by every Move instance. createBall sets it to true, and later calls
    /// do nothing until it is set back to false.
    /// </summary>
    public static bool ballPresent = false;
    public static int count1 = 0;
    private Rigidbody rb;
    public Text hscore_text;


    public static float MAX_ME_X = 6.5f;
    public AudioSource audioSources;
    



    // Use this for initialization
    void Start()
    {
        audioSources = GameObject.Find("Audio").GetComponent<AudioSource>();
        hscore_text = GameObject.Find("HighScore").GetComponent<Text>();
        // When no high score has been saved under "highestScore", the label keeps its existing
        // text.
        if (PlayerPrefs.HasKey("highestScore")){
            hscore_text.text = PlayerPrefs.GetInt("highestScore").ToString();
        }

    }

    // Update is called once per frame
    void Update()
    {

        Quaternion orientation;
        float offset;
        // When the count is 0, the first camera's rotation is rolled 180 degrees and its x
        // component is used. Otherwise the Gvr head rotation's y component is used. Either way the
        // value is a raw quaternion component, not an angle.
        if (GyroController.count == 0)
        {
            Camera cam = Camera.allCameras[0];
            orientation = cam.transform.localRotation * Quaternion.Euler(0, 0, -180);
            offset = orientation.x * 30;
        }
        else
        {
            orientation = GvrVRHelpers.GetHeadRotation();
            offset = orientation.y * 30;
        }
        // Scaling by 30 and clamping to ±MAX_ME_X keeps the player in range. For example, a
        // component of 0.1 gives offset 3 and x = -3, while 0.3 gives 9, which is clamped to 6.5,
        // so x = -6.5.
        if (offset < -MAX_ME_X) offset = -MAX_ME_X;
        else if (MAX_ME_X < offset) offset = MAX_ME_X;
        player.transform.position = new Vector3(-offset, player.transform.position.y, player.transform.position.z);
    }




    public void createBall()
    {
        Vector3 ballPosition = new Vector3(0, 17.6f, 3);

        if (!ballPresent)
        {

            ballPresent = true;
            GameObject ballInstance = Instantiate(ball, ballPosition, Quaternion.identity);
            rb = ballInstance.GetComponent<Rigidbody>();
            // The ball is pushed along +x and +z from its spawn point.
            rb.AddForce(new Vector3(500, 0, 500));
        }
    }



    public void quitGame()
    {
        Application.Quit();

    }

    public void RecenterScreen()
    {
		if (UnityEngine.XR.XRSettings.enabled) {
			GvrCardboardHelpers.Recenter ();
		}
    }
public void stop(){
   audioSources.mute = true;
  }

public void plays(){
   audioSources.mute = false;
 }

}
