/*
 * Spins its Flower child at 200 degrees per second on unscaled time, so it keeps turning while the
 * game is paused.
 */
using System;

using Proto;
using UnityEngine;
using Object = UnityEngine.Object;

public class MiracleUIFlower : MonoBehaviour
{
    Transform flower;
	
    public void Awake()
    {
        flower = transform.FindChild("Flower");
    }	
	public void Update () {
        flower.Rotate(-flower.forward,200 * Time.unscaledDeltaTime);
	}
}
