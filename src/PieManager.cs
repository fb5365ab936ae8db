using System;
using UnityEngine;

/// <summary>
/// Moves the pie object along local Y between limInf and limSup at speed units per second.
/// </summary>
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
			// Moves down until y reaches limInf, e.g. speed 2 at a 0.02 s step lowers it 0.04 per
			// tick. down stays true afterward, so it holds there.
			if (!(this.pie.transform.localPosition.y <= this.limInf))
			{
				float num = this.pie.transform.localPosition.y - this.speed * Time.deltaTime;
				Vector3 localPosition = this.pie.transform.localPosition;
				float single = num;
				Vector3 vector = localPosition;
				float single2 = single;
				Vector3 vector3 = vector;
				vector3.y = single2;
				Vector3 vector5 = vector3;
				this.pie.transform.localPosition = vector5;
			}
		}
		if (!this.up)
		{
			return;
		}
		// Rising stops at limSup and clears up, while down stays false until Down is called.
		if (!(this.pie.transform.localPosition.y >= this.limSup))
		{
			float num2 = this.pie.transform.localPosition.y + this.speed * Time.deltaTime;
			Vector3 localPosition2 = this.pie.transform.localPosition;
			float single3 = num2;
			Vector3 vector6 = localPosition2;
			float single4 = single3;
			Vector3 vector8 = vector6;
			vector8.y = single4;
			Vector3 vector10 = vector8;
			this.pie.transform.localPosition = vector10;
		}
		else
		{
			this.up = false;
		}
	}

	/// <summary>
	/// Up and Down set the two flags opposite each other, so only one movement applies at a time.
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
