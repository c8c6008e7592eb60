/*
 * Shows a live webcam feed in a RawImage: on start it requests camera authorization, then plays a
 * default WebCamTexture.
 */
using UnityEngine;
using UnityEngine.UI;

public class WebcamTest : MonoBehaviour
{
    public RawImage rawimage;

    void Start()
    {
        Application.RequestUserAuthorization(UserAuthorization.WebCam);

        WebCamDevice[] devices= WebCamTexture.devices;
        WebCamTexture webcamTexture = new WebCamTexture();

        // The texture goes to both the RawImage and its material.
        rawimage.texture = webcamTexture;
        rawimage.material.mainTexture = webcamTexture;
        webcamTexture.Play();
    }
    void Update()
    {
        
    }
}
