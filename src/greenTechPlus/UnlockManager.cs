/*
 * Tracks in static state the unlocked colours, monitors and tiers, and whether each ending was
 * seen, for the life of the process. CheckUnlocks tests each condition against levels complete,
 * medals and Global.LevelScore, and every newly met one sets its flag and queues an UnlockItem,
 * each item 60 px below the one before. Render draws the dialog with at most three queued items
 * while dialogShown is true, and CloseDialog empties the queue. Colours and monitors unlock in
 * order, each needing the one before it, while tiers do not.
 */
#region Using declarations
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PelmeVex;
#endregion

namespace greenTechPlus
{
	public static class UnlockManager
	{
		/// <summary>
		/// Holds only the items newly unlocked by the latest CheckUnlocks call, which is what the
		/// dialog lists.
		/// </summary>
		static List<UnlockItem> unlocks = new List<UnlockItem>();

		static bool[] monitorUnlocks = new bool[6];
		public static int colorsUnlocked = 0;

		static bool[] colorUnlocks = new bool[6];
		public static int monitorsUnlocked = 0;

		static bool[] tierUnlocks = new bool[3];

		static bool dialogShown = false;
		static bool seenEnd = false;
		static bool seenRealEnd = false;

		static DrawableRectangle frontRect = new DrawableRectangle(new Rectangle(0, 208, 1088, 204), Color.White, 0.12f);
		static DrawableRectangle backRect = new DrawableRectangle(new Rectangle(0, 210, 1088, 200), Color.Black, 0.11f);
		static AcceptBox acceptBox = new AcceptBox();

		public static bool DialogShown()
		{
			return dialogShown;
		}

		public static void CheckUnlocks(int levelsComplete, int medals, bool showUser)
		{
			// Clearing first drops items from an earlier dialog that was never closed.
			unlocks.Clear();

			// Colors
			CheckUnlock(levelsComplete >= 1, UnlockType.Color, "red", 0);
			CheckUnlock(levelsComplete >= 3, UnlockType.Color, "blue", 1);
			// Indices 3, 7, 11 and 15 are levels 4, 8, 12 and 16, and any stored score passes
			// because only -1 marks no score.
			CheckUnlock(Global.LevelScore[3] >= 0, UnlockType.Color, "purple", 2);
			CheckUnlock(Global.LevelScore[7] >= 0, UnlockType.Color, "bronze", 3);
			CheckUnlock(Global.LevelScore[11] >= 0, UnlockType.Color, "silver", 4);
			CheckUnlock(Global.LevelScore[15] >= 0, UnlockType.Color, "gold", 5);

			// Monitors
			CheckUnlock(medals >= 1, UnlockType.Monitor, "Gumball '77", 0);
			CheckUnlock(levelsComplete >= 4, UnlockType.Monitor, "Scanlines", 1);
			CheckUnlock(medals >= 6, UnlockType.Monitor, "Distorted", 2);
			CheckUnlock(levelsComplete >= 8 && medals >= 8, UnlockType.Monitor, "Precision", 3);
			CheckUnlock(levelsComplete >= 12, UnlockType.Monitor, "Frosted", 4);
			CheckUnlock(levelsComplete >= 16, UnlockType.Monitor, "Star", 5);

			// Tier's
			CheckUnlock(levelsComplete >= 4, UnlockType.Tier, "two", 0);
			CheckUnlock(levelsComplete >= 8 && medals >= 5, UnlockType.Tier, "three", 1);
			CheckUnlock(levelsComplete >= 12 && medals >= 9, UnlockType.Tier, "four", 2);

			// With showUser false, unlock flags are still set but the dialog stays hidden, so
			// those items never show and the next call clears them.
			if (unlocks.Count > 0)
			{
				if (showUser)
				{
					dialogShown = true;
					SoundManager.PlaySound("unlock");
				}
			}

			// Sixteen medals marks the real ending as seen without also setting seenEnd.
			if (medals == 16)
			{
				seenRealEnd = true;
			}
			else if (levelsComplete == 16)
			{
				seenEnd = true;
			}
		}

		public static void Render()
		{
			if (dialogShown)
			{
				frontRect.Render();
				backRect.Render();
				acceptBox.Render();

				// Only three rows fit. Example: five new unlocks keep the first three at y 220,
				// 280 and 340, and the other two are removed for good.
				if (unlocks.Count > 3)
				{
					unlocks.RemoveRange(3, unlocks.Count - 3);
				}

				foreach (UnlockItem u in unlocks)
				{
					u.Render();
				}
			}
		}

		public static void CloseDialog()
		{
			unlocks.Clear();
			dialogShown = false;
		}

		public static void CheckUnlock(bool test, UnlockType type, string uniqueText, int number)
		{
			int xPos = 210;
			int yPos = 220;
			int marginAmount = 60;

			if (test)
			{
				switch (type)
				{
					case UnlockType.Color:

						if (!colorUnlocks[number])
						{
							// The previous unlock is required. Example: a score on level 4 with
							// fewer than 3 levels complete leaves purple locked until blue unlocks
							// in a later call, while red and blue can both unlock in the same call
							// because red is checked first.
							if (number == 0 || colorUnlocks[number - 1])
							{
								// Row y is 220 + 60 times the items already queued, so the third
								// item sits at 340.
								unlocks.Add(new ColorUnlockItem(uniqueText, new Vector2(xPos, yPos + (unlocks.Count * marginAmount))));
								colorUnlocks[number] = true;
								colorsUnlocked++;
							}
						}

						break;

					case UnlockType.Monitor:

						if (!monitorUnlocks[number])
						{
							if (number == 0 || monitorUnlocks[number - 1])
							{
								unlocks.Add(new MonitorUnlockItem(uniqueText, new Vector2(xPos, yPos + (unlocks.Count * marginAmount))));
								monitorUnlocks[number] = true;
								monitorsUnlocked++;
							}
						}

						break;

					case UnlockType.Tier:

						// Tiers have no previous-unlock check, so any tier can unlock on its own.
						if (!tierUnlocks[number])
						{
							unlocks.Add(new TierUnlockItem(uniqueText, new Vector2(xPos, yPos + (unlocks.Count * marginAmount))));
							tierUnlocks[number] = true;
						}

						break;
				}
			}
		}

		public static int GetColorsUnlocked()
		{
			return colorsUnlocked;
		}

		public static int GetMonitorsUnlocked()
		{
			return monitorsUnlocked;
		}

		/// <summary>
		/// tierUnlocks[0] is stored under "two", since tier one needs no unlock.
		/// </summary>
		public static bool TierTwoUnlocked()
		{
			return tierUnlocks[0];
		}

		public static bool TierThreeUnlocked()
		{
			return tierUnlocks[1];
		}

		public static bool TierFourUnlocked()
		{
			return tierUnlocks[2];
		}

		public static void SetEndWatched()
		{
			seenEnd = true;
		}

		public static void SetRealEndWatched()
		{
			seenRealEnd = true;
		}

		public static bool HasSeenEnd()
		{
			return seenEnd;
		}

		public static bool HasSeenRealEnd()
		{
			return seenRealEnd;
		}
	}
}
