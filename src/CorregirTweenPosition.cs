/*
 * Sets the TweenPosition on this object to start at the stored local x and y and end correccion
 * further along x when horizontal is true, or along y otherwise. The z value is always 0. Start
 * relies on Main having stored the start coordinates and the tween reference.
 */
using System;
using UnityEngine;

[Serializable]
public class CorregirTweenPosition : MonoBehaviour
{
	private float posicionInicialx;

	private float posicionInicialy;

	private TweenPosition tweenPosition;

	public float correccion;

	public bool horizontal;

	public virtual void Start()
	{
		tweenPosition.from = new Vector3(posicionInicialx, posicionInicialy, 0);
		if (horizontal)
		{
			// For example, a start of (10, 20) with correccion 5 gives a target of (15, 20, 0).
			tweenPosition.to = new Vector3(posicionInicialx + correccion, posicionInicialy, 0);
		}
		else
		{
			tweenPosition.to = new Vector3(posicionInicialx, posicionInicialy + correccion, 0);
		}
	}

	public virtual void Main()
	{
		posicionInicialx = ((Transform)gameObject.GetComponent(typeof(Transform))).localPosition.x;
		posicionInicialy = ((Transform)gameObject.GetComponent(typeof(Transform))).localPosition.y;
		tweenPosition = (TweenPosition)GetComponent(typeof(TweenPosition));
	}
}
