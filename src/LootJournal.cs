/*
 * Shows recent loot messages as lines of a child Text and removes each one after baseTime. AddText
 * queues a message and redraws at once. SlowUpdate, which Start schedules to repeat, counts every
 * message down, drops the expired ones and hides the journal when none are left. While the object
 * is inactive in the hierarchy, the timers do not run.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class LootJournal : MonoBehaviour
{
	public float baseTime = 5f;

	/// <summary>
	/// This value is both the tick interval and the amount taken off each message per tick, but
	/// InvokeRepeating reads it only once, in Start.
	/// </summary>
	public float slowUpdateRate = 1f;

	private List<LootMessage> _messages;

	private Text _text;

	public List<LootMessage> messages
	{
		get
		{
			if (this._messages == null)
			{
				this._messages = new List<LootMessage>();
			}
			return this._messages;
		}
	}

	public Text text
	{
		get
		{
			if (this._text == null)
			{
				this._text = base.GetComponentInChildren<Text>();
			}
			return this._text;
		}
	}

	private void Start()
	{
		if (this.messages.Count > 0)
		{
			this.messages.Clear();
		}
		foreach (LootMessage message in this.messages)
		{
			message.time = this.baseTime;
		}
		base.InvokeRepeating("SlowUpdate", this.slowUpdateRate, this.slowUpdateRate);
	}

	private void SlowUpdate()
	{
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < this.messages.Count; i++)
		{
			this.messages[i].time -= this.slowUpdateRate;
			if (this.messages[i].time > 0f)
			{
				stringBuilder.AppendLine(this.messages[i].text);
				continue;
			}
			this.messages.RemoveAt(i);
			// Steps back so the element that RemoveAt moved into slot i is not skipped.
			i--;
		}
		if (this.messages.Count > 0)
		{
			// With baseTime 5 and rate 1, a message added while active is drawn at once and drops
			// out on the fifth tick, about five seconds later.
			this.text.text = stringBuilder.ToString();
		}
		else
		{
			this.Hide();
		}
	}

	public void Hide()
	{
		this.messages.Clear();
		base.gameObject.SetActive(false);
	}

	public void AddText(string str, bool on)
	{
		base.gameObject.SetActive(on);
		this.AddText(str);
	}

	public void AddText(string str)
	{
		this.messages.Add(new LootMessage(str, this.baseTime));
		// Refreshes the text now instead of waiting for the next tick; each message first gets back
		// the tick that SlowUpdate counts off, so adding one takes no time off the others.
		if (base.gameObject.activeInHierarchy)
		{
			foreach (LootMessage message in this.messages)
			{
				message.time += this.slowUpdateRate;
			}
		}
		this.SlowUpdate();
	}
}
