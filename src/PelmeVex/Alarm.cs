#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace PelmeVex
{
	/// <summary>
	/// Timer that calls a function once shotTime ms have passed, then either stops (NONLOOP) or
	/// restarts (LOOP).
	/// </summary>
	public class Alarm
	{
		public delegate void AlarmFunction();

		/// <summary>
		/// if the alarm is still being fired (not complete)
		/// </summary>
		private bool firing = true;

		/// <summary>
		/// The type of alarm this is
		/// </summary>
		private ALARMTYPE type;

		/// <summary>
		/// The time it has to go off (in ms)
		/// </summary>
		private float shotTime;

		/// <summary>
		/// The timer counter - how far through (in ms)
		/// </summary>
		private float myTime;

		/// <summary>
		/// the alarm function we want to do
		/// </summary>
		private AlarmFunction func;

		/// <summary>
		/// Initializes a new instance of the <see cref="Alarm"/> class.
		/// </summary>
		/// <param name="time">The time this alarm takes to complete.</param>
		/// <param name="type">The type of alarm it is (loop or no loop).</param>
		/// <param name="func">The function it can call when complete.</param>
		public Alarm(float time, ALARMTYPE type, AlarmFunction func)
		{
			this.type = type;
			this.shotTime = time;

			if (func != null)
			{
				// A null func is allowed; the alarm still times out but calls nothing.
				this.func = new AlarmFunction(func);
			}
		}

		/// <summary>
		/// Updates the Alarm.
		/// </summary>
		public void Update()
		{
			if (firing)
			{
				// Time is checked before adding, so firing happens on the update after the
				// threshold is reached; a 0 ms alarm fires on its first update.
				if (myTime < shotTime)
				{
					myTime += (float)Shark.GameTime.ElapsedGameTime.TotalMilliseconds;
				}
				else
				{
					// State is reset before the callback so the callback can call Time() to rearm
					// without being overwritten.
					if (type == ALARMTYPE.LOOP)
						myTime = 0;
					else
						firing = false;

					if (func != null)
						func();
				}
			}
		}

		/// <summary>
		/// Resets the Type the Alarm is.
		/// </summary>
		/// <param name="type">The new type of Alarm.</param>
		public void Type(ALARMTYPE type)
		{
			// Re-enables firing but keeps myTime, so a finished alarm would fire again on its next
			// update.
			this.firing = true;
			this.type = type;
		}

		/// <summary>
		/// Resets the Time the Alarm has.
		/// </summary>
		/// <param name="time">The new time the Alarm has.</param>
		public void Time(float time)
		{
			this.shotTime = time;
			this.myTime = 0;
			this.firing = true;
		}
	}
}
