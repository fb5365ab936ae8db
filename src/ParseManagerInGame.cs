/*
 * Copies the player's money from the StatusManager onto the current Parse user and saves it inside
 * a coroutine, writing the result to a debug label. Main must run first to set the component
 * references.
 */
using Parse;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

[Serializable]
public class ParseManagerInGame : MonoBehaviour
{
	private LevelManager levelManager;

	private StatusManager statusManager;

	[HideInInspector]
	public UILabel debugLabel;

	public virtual IEnumerator SaveMoney()
	{
		if (ParseUser.CurrentUser != null)
		{
			ParseUser user = ParseUser.CurrentUser;
			ParseObject parseObject = user;
			object value = this.statusManager.money;
			parseObject["money"] = value;
			// The save runs only when the assignment marked the key dirty, so an unchanged amount
			// makes no network call.
			if (user.IsKeyDirty("money"))
			{
				Task saveTask = user.SaveAsync();
				// Checks the task once per frame instead of blocking the main thread.
				while (!saveTask.IsCompleted)
				{
					yield return null;
				}
				// A faulted or cancelled save shows the error text; a successful one shows the
				// value now held on the user.
				this.debugLabel.text = ((saveTask.IsFaulted || saveTask.IsCanceled) ? "Error, no se pudo salvar en Parse" : ("Se ha salvado " + user["money"] + " Money en Parse"));
			}
			else
			{
				this.debugLabel.text = "no hubo cambios en money";
			}
		}
		else
		{
			this.debugLabel.text = "No se puede salvar. Not Logged to Parse";
		}
	}

	public virtual void Main()
	{
		this.levelManager = (LevelManager)this.GetComponent(typeof(LevelManager));
		this.statusManager = (StatusManager)this.GetComponent(typeof(StatusManager));
		this.debugLabel = (UILabel)GameObject.Find("Debug").GetComponent(typeof(UILabel));
	}
}
