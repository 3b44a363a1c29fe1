/*
 * Animates a sprite by stepping through Flag every quarter second and wrapping to the first sprite
 * after the last. Start picks a random frame and timer offset so that several flags don't change
 * in step.
 */
using UnityEngine;

public class Flags : MonoBehaviour {

    public Sprite[] Flag;
    private float secondsPerFrame = .25f;
    
    private float localTimer = 0.0f;

    private int frameNum = 0;
    
    private SpriteRenderer spriteRenderer;
    
    // Use this for initialization
    void Start () {
        spriteRenderer = renderer as SpriteRenderer;
        frameNum = Random.Range(0, Flag.Length);
        localTimer =Random.Range(0.0f,secondsPerFrame);
    
    }
    
    // Update is called once per frame
    void Update () {

        if (localTimer >= secondsPerFrame) {
            // Subtracting the period instead of zeroing keeps the leftover time, so a timer of
            // 0.27 becomes 0.02 and the rate holds steady.
            localTimer -= secondsPerFrame;
            frameNum++;
            if (frameNum >= Flag.Length) {
                frameNum = 0;
            }
            spriteRenderer.sprite = Flag[frameNum];
        }
        
        localTimer += Time.deltaTime;
    
    }
}
