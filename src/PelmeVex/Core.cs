/*
 * Base game object with active and visible flags and a list of timed Alarm callbacks that Update
 * advances once per call. New alarms wait in a separate list and join the ticking list only after
 * the current pass. This lets an alarm callback add alarms without changing the list being
 * enumerated.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PelmeVex
{
    public class Core
    {
        protected bool active = true;
        protected bool visible = true;

        /// <summary>
        /// Set it to clear every running alarm at the start of the next Update rather than at once.
        /// </summary>
        protected bool alarmDelete = false;

        private List<Alarm> alarms;
        private List<Alarm> addAlarms;

        public Core()
        {
            alarms = new List<Alarm>();
            addAlarms = new List<Alarm>();
        }

        public virtual void Update()
        {
            if (alarmDelete)
            {
                RemoveAllAlarms();
                alarmDelete = false;
            }

            foreach (Alarm alarm in alarms)
            {
                alarm.Update();
            }

            if (addAlarms.Count != 0)
            {
                foreach (Alarm alarm in addAlarms)
                {
                    alarms.Add(alarm);
                }
                addAlarms.Clear();
            }
        }

        public virtual void Render()
        {

        }

        public Alarm AddAlarm(float time, ALARMTYPE type, Alarm.AlarmFunction func)
        {
            Alarm alarm = new Alarm(time, type, func);
            // The alarm is only queued here. Update moves it into the ticking list after its own
            // pass, so it first ticks on the following Update.
            addAlarms.Add(alarm);
            return alarm;
        }

        /// <summary>
        /// Clears only the ticking list; alarms still queued in addAlarms are kept and join on the
        /// next Update.
        /// </summary>
        public void RemoveAllAlarms()
        {
            alarms.Clear();
        }


        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

    }
}
