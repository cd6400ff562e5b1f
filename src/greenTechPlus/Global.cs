/*
 * Holds static game state shared across screens: per-level scores, the current level, the monitor
 * tint palette, the chosen tint and overlay indices, a move-type value and the debug switch.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
namespace greenTechPlus
{
    class Global
    {
        public Global()
        {

        }
        /// <summary>
        /// Sixteen slots, each starting at -1.
        /// </summary>
        public static int[] LevelScore = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        public static int CurrentLevel = 1;
        /// <summary>
        /// Seven tints. MonitorOverlay indexes this array with CurrentMonitorColor, so that value
        /// must stay within 0 to 6.
        /// </summary>
        public static Color[] MonitorColors = {    new Color(75, 255, 75), 
                                                new Color (255,75,75),
                                                new Color(75,130,255),
                                                new Color(204,0,255),
                                                new Color(255,127,0),
                                                new Color(220,220,220),
                                                new Color(255,228,0)};
        public static int CurrentMonitorColor = 0;
        /// <summary>
        /// MonitorOverlay indexes its seven textures with this value, so it must stay within 0 to
        /// 6.
        /// </summary>
        public static int CurrentMonitor = 0;
        public static int MoveType = 0;

        /// <summary>
        /// When true, Game1 turns off simulated trial mode and draws a DEBUG MODE label.
        /// </summary>
        public static bool DEBUG_MODE = false;
        
        
    }
}
