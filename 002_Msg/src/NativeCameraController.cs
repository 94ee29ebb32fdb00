/*
 * Keeps a static handle to a list of cameras and switches them all on or off; Awake starts them
 * disabled. Both static calls do nothing without a live instance and skip null entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class NativeCameraController : MonoBehaviour
{
    public static NativeCameraController Instance;
    public List<Camera>  cameraList = new List<Camera>();

    public void Awake()
    {
        Instance = this;
        OffCameraList();
    }

    public static void OnCameraList()
    {
        if (Instance)
        {
            foreach (var camera in Instance.cameraList)
            {
                if(camera != null)
                    camera.enabled = true;
            }
        }
    }

    public static void OffCameraList()
    {
        if (Instance)
        {
            foreach (var camera in Instance.cameraList)
            {
                if (camera != null)
                    camera.enabled = false;
            }
        }
    }
}
