/*
 * Shows a webcam on a material. CallCamera is a coroutine that asks for camera permission and
 * starts the first device. Update then puts the texture into _MainTex every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{
    public WebCamTexture webTex;
    public string deviceName;
    public Material mat;
    public Vector3 pos;

    // Update is called once per frame
    void Update()
    {
        if(webTex!=null)
            mat.SetTexture("_MainTex", webTex);
    }
    public IEnumerator CallCamera()
    {

        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);//申请权限
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            WebCamDevice[] devices = WebCamTexture.devices;
            deviceName = devices[0].name;
            // Any earlier texture is stopped before it is replaced, so only one capture runs.
            if (webTex != null)
                webTex.Stop();
            // 800x480 at 55 fps are the requested size and rate.
            webTex = new WebCamTexture(deviceName, 800, 480, 55);
            webTex.Play();

        }
    }
}
