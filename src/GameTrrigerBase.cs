/*
 * Plain data for a scene trigger, with position, rotation, center and box size kept as strings.
 */
using UnityEngine;


public class GameTrrigerBase
{
    public string postion;
    public string rotation;

    public string colliderCenter;

    public string BoxSize;

    public float sphereRadius;
    public int sceneID;
}
