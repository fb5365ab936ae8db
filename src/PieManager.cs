/*
 * Moves the object named Pie along its local y axis, down to limInf or up to limSup, by speed
 * times the frame time on each physics step. Up and Down switch the direction.
 */
using System;
using UnityEngine;

[Serializable]
public class PieManager : MonoBehaviour
{
	public GameObject pie;

	public float speed;

	public float limInf;

	public float limSup;

	public bool up;

	public bool down;

	public virtual void Start()
	{
		this.down = true;
	}

	public virtual void FixedUpdate()
	{
		if (this.down)
		{
			// Downward movement stops once y reaches limInf, but down stays true.
			if (!(this.pie.transform.localPosition.y <= this.limInf))
			{
				float newY = this.pie.transform.localPosition.y - this.speed * Time.deltaTime;
				Vector3 localPosition = this.pie.transform.localPosition;
				localPosition.y = newY;
				this.pie.transform.localPosition = localPosition;
			}
		}
		if (!this.up)
		{
			return;
		}
		// Upward movement clears up on reaching limSup. With speed 2, each step adds 2 times the
		// step time until y reaches limSup.
		if (!(this.pie.transform.localPosition.y >= this.limSup))
		{
			float newY = this.pie.transform.localPosition.y + this.speed * Time.deltaTime;
			Vector3 localPosition = this.pie.transform.localPosition;
			localPosition.y = newY;
			this.pie.transform.localPosition = localPosition;
		}
		else
		{
			this.up = false;
		}
	}

	/// <summary>
	/// Setting one flag clears the other, so the object never moves both ways in the same step.
	/// </summary>
	public virtual void Down()
	{
		this.up = false;
		this.down = true;
	}

	public virtual void Up()
	{
		this.up = true;
		this.down = false;
	}

	public virtual void Main()
	{
		this.pie = GameObject.Find("Pie");
	}
}
