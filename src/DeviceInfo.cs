/*
 * Every frame, reads the GPU shader level, pixel fill rate, video memory size and CPU count from
 * SystemInfo and writes them as four lines into the GUIText fetched in Start.
 */
using UnityEngine;

public class DeviceInfo : MonoBehaviour {

    GUIText text;// Use this for initialization
    void Start() {
        text = GetComponent<GUIText>();
    }

    // Update is called once per frame
    void Update() {
        int ShaderLevel = SystemInfo.graphicsShaderLevel;
        int FillRate = SystemInfo.graphicsPixelFillrate;
        int VRAM= SystemInfo.graphicsMemorySize;
        int CPU = SystemInfo.processorCount;

        text.text = string.Format("ShaderLevel: {0}\nFillRate: {1}\nV-Ram: {2}\nCPUs: {3}\n", ShaderLevel,FillRate, VRAM, CPU);
    }
}
