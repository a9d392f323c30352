/*
 * While Start is held, each physics step loads scene index 1; while Quit is held, it quits the
 * application.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class StartGame : MonoBehaviour
{
    public override void FixedUpdate()
    {
        if(Input.GetButton("Start"))
        {
            Application.LoadLevel(1);
        }
        
        if(Input.GetButton("Quit"))
        {
            Application.Quit();
        }
    }
    
    public override void Main()
    {
    }
}
