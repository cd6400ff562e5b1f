namespace greenTechPlus
{
	// This class is used for the screen where the player can select a level to play.
    class LevelSelectScreen : PelmeVex.Screen
    {
        /// <summary>
        /// Cleared by the constructor default and set once the first-pass tier and target work in
        /// Update has run; while false, Update recalculates progress and may save.
        /// </summary>
        bool hasSaved;
        bool handleInput;
		bool debugMode;
        bool canInput = true;
        bool gamerCanAccessLive;
        /// <summary>
        /// One-based level number across all tiers: tier 2, box 1 gives (2 - 1) * 4 + 2 = 6.
        /// </summary>
        int currentLevel = 1;
        /// <summary>
        /// Ranges 0 to 4, where 0 is the tutorial tier with three boxes and 1 to 4 hold four levels
        /// each.
        /// </summary>
        int tier = 1;
        int tierUnlocked = 1;
        /// <summary>
        /// -1 means the tier box has focus; 0 to 3 index the level boxes, with at most 2 on the
        /// tutorial tier.
        /// </summary>
        int activeBox;
        int medals;
        int levelsComplete;
        /// <summary>
        /// Running targets for the next tier; CalculateTargetString subtracts the current totals
        /// from them in place.
        /// </summary>
        int targetLevels;
        int targetMedals;
        string targetStr = string.Empty;

        Microsoft.Xna.Framework.Input.GamePadState oldGamePadState;
        Microsoft.Xna.Framework.GamerServices.Gamer playerOneGamer;
        Microsoft.Xna.Framework.Graphics.SpriteFont infoFont;
        Microsoft.Xna.Framework.Graphics.SpriteFont smallFont;

        PelmeVex.Alarm handleInputAlarm;

        GamertagInfoIcon gtIcon;
        LevelBox[] levelBox;
        MedalsBox medalsBox = new MedalsBox();
        MenuBackBox menuBox;
        SaveIcon saveIcon = new SaveIcon();

        // Enables or disables input, and restarts the input alarm.
        public bool CanInput
        {
            set
            {
                canInput = value;
                // Restarts the same alarm created in Init, so this setter must not run before
                // Init.
                handleInputAlarm.Time(80.0f);
            }
        }

        public bool HasSaved
        {
            set { hasSaved = value; }
        }

		
		// Constructor.
        public LevelSelectScreen()
        {
            // Handling sign in events so that we can refresh the gamertag icon after signing in.
            Microsoft.Xna.Framework.GamerServices.SignedInGamer.SignedIn += new System.EventHandler<Microsoft.Xna.Framework.GamerServices.SignedInEventArgs>(SignedInGamer_SignedIn);
            // Both handlers are static events and are never unsubscribed here, so each new
            // instance adds another pair that keeps running.
            Microsoft.Xna.Framework.GamerServices.SignedInGamer.SignedOut += new System.EventHandler<Microsoft.Xna.Framework.GamerServices.SignedOutEventArgs>(SignedInGamer_SignedOut);
        }

		
		// Handles the sign out event for a gamer
        private void SignedInGamer_SignedOut(object sender, Microsoft.Xna.Framework.GamerServices.SignedOutEventArgs e)
        {
            if (playerOneGamer != null)
            {
                // Compares references, while the sign-in handler compares gamertags.
                if (e.Gamer == playerOneGamer)
                {
                    if (gtIcon != null)
                    {
                        // Don't display the gamer info anymore.
                        gtIcon.Visible = false;
                        
                        // THen make sure we can't access live.
                        gamerCanAccessLive = false;
                    }
                }
            }
        }

		
		// Handles the sign in event for a gamer.
        private void SignedInGamer_SignedIn(object sender, Microsoft.Xna.Framework.GamerServices.SignedInEventArgs e)
        {
            // Make sure the account that is signed in is the game's player one.
            if (playerOneGamer != null)
            {
                // Gamertags are compared because a re-signed-in gamer is a different object from
                // the stored playerOneGamer.
                if (e.Gamer.Gamertag == playerOneGamer.Gamertag)
                {
					//... if there is a gamertag icon instance already then we can just display it again.
                    if (gtIcon != null)
                    {
                        gtIcon.Visible = true;

                        // We also need to check if the gamer is gold or not, so that we can access 
                        // live features or not.
                        gamerCanAccessLive = Microsoft.Xna.Framework.GamerServices.
						                     Gamer.SignedInGamers[PelmeVex.Shark.PlayerOne].IsSignedInToLive;
                    }
                    else
                    {
						// No gamertag icon instance so we need to get the gamer picture and save
						// it as a texture...
                        Microsoft.Xna.Framework.GamerServices.GamerProfile profile = 
						playerOneGamer.GetProfile();

						// Check if the gamer is gold or not.
						 gamerCanAccessLive = Microsoft.Xna.Framework.GamerServices.
						                     Gamer.SignedInGamers[PelmeVex.Shark.PlayerOne].IsSignedInToLive;
						
                        // The stream is disposed right after the texture is built from it.
                        using (System.IO.Stream gmrPic = profile.GetGamerPicture())
                        {
                            // ...then create a gamertag icon.
                            gtIcon = new GamertagInfoIcon(playerOneGamer.Gamertag, 
							Microsoft.Xna.Framework.Graphics.Texture2D.FromStream(PelmeVex.Shark.GraphicsDevice, gmrPic));
                        }
						
						// Display the gamertag icon.
                        AddEntity(gtIcon);
                    }
                }
            }
        }

		
		// Standard XNA Init to load content etc.
        public override void Init()
        {
            base.Init();
            
            // Game background.
            AddEntity(new MenuLevelBox());
            
			// The options box to show the current game options.
            AddEntity(new MenuOptionsBox());
            
            // The big box in the corner for the player to decide the tier(s) to select levels from.
            menuBox = new MenuBackBox();
            // Starting in tier mode matches activeBox = -1 set below.
            menuBox.IsTierMode = true;
            
            AddEntity(menuBox);
            
            // Always need 4 levels per tier, so no matter what we'll only create four boxes.
            levelBox = new LevelBox[4];
            
			// Place each level box and also add it as an entity.
            for (int i = 0; i < 4; i++)
            {
                // Boxes are spaced 162 pixels apart from x = 330: 330, 492, 654, 816.
                levelBox[i] = new LevelBox(new Microsoft.Xna.Framework.Vector2(330 + i * 162, 260), "00");
                AddEntity(levelBox[i]);
            }
            
            // A alarm for input.
            handleInputAlarm = AddAlarm(30.0f, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
            
            // Setting it to -1 will make the tier box active initially.
            activeBox = -1;
            
            AddEntity(medalsBox);
            
            AddEntity(saveIcon);
   
			// Make sure we've got a player before trying to display the gamertag IDCARD.
            if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers.Count > 0)
            {
				// Get our player.
                playerOneGamer = Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PelmeVex.Shark.PlayerOne];
                // Reads the PlayerOne slot even when other players are signed in.
                if (playerOneGamer != null)
                {
                    Microsoft.Xna.Framework.GamerServices.GamerProfile profile = playerOneGamer.GetProfile();

					// Check if the gamer is gold or not.
					 gamerCanAccessLive = Microsoft.Xna.Framework.GamerServices.
					                     Gamer.SignedInGamers[PelmeVex.Shark.PlayerOne].IsSignedInToLive;

                    using (System.IO.Stream gmrPic = profile.GetGamerPicture())
                    {
                        // Create our gamertap icon, which includes the texture as well as the
						// display name.
                        gtIcon = new GamertagInfoIcon(playerOneGamer.Gamertag, 
						Microsoft.Xna.Framework.Graphics.Texture2D.FromStream(PelmeVex.Shark.GraphicsDevice, gmrPic));
                    }

					// Display the gamertag icon.
                    AddEntity(gtIcon);
                }
            }
            
			infoFont = PelmeVex.Shark.Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("fonts/tutorialFont");
            smallFont = PelmeVex.Shark.Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("fonts/pollFont");
            
			// Load the monitor overlay with the current color settings.
			PelmeVex.Shark.GetMonitorOverlay().Color = Global.MonitorColors[Global.CurrentMonitorColor];
            // Reload is needed after the color change for the overlay to use it.
            PelmeVex.Shark.GetMonitorOverlay().Reload();
        }

		
		// Standard XNA Update method to update the logic inside the screen.
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime, bool otherScreenHasFocus, 
									bool coveredByOtherScreen)
        {
            // To deal with potential achievements we need to wait till the screen is loaded and then do the level
            // checking.
            if ((PelmeVex.Shark.PreviousScreen is TitleScreen) && hasSaved == false)
            {
                // Set first so this branch runs once, even though nothing is saved here on return
                // from the title screen.
                hasSaved = true;

                // Work out medal total to display
                CalculateMedalTotal();
                // Boxes need the fresh medal and completion counts before unlocks are checked.
                UpdateBoxes();

                // Unlock any primed achievements for levels we've already completed.
                UnlockManager.CheckUnlocks(levelsComplete, medals, false);
				
				if (debugMode)
				{
					tierUnlocked = 4;
                    tier = 4;
                    menuBox.SetCurrentTier(tier);
                    UpdateBoxes();
				}
				else
				{
					// If this is a trial version then the player can't access any levels
                    if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == true)
                    {
                        // Trial mode keeps tierUnlocked at 1 and leaves targets at zero, which is
                        // fine because CalculateTargetString returns early for trials.
                        tierUnlocked = 1;
                    }
                    else
                    {		
		                if (UnlockManager.TierTwoUnlocked() == true)
		                {
			                tierUnlocked = 2;
			                tier = 2;
			                targetLevels = 8;
			                targetMedals = 5;
		                }
		                else
		                {
			                targetLevels = 4;
			                targetMedals = 0;
		                }
		
		                // Checked in ascending order, so the highest unlocked tier wins for tier,
		                // tierUnlocked and targets.
		                if (UnlockManager.TierThreeUnlocked() == true)
		                {
			                tierUnlocked = 3;
			                tier = 3;
			                targetLevels = 12;
			                targetMedals = 9;
		                }
		
		                // Tier four keeps the tier three targets; there is no tier beyond it.
		                if (UnlockManager.TierFourUnlocked() == true)
		                {
			                tierUnlocked = 4;
                            tier = 4;
		                }

                        menuBox.SetCurrentTier(tier);
                        UpdateBoxes();
                    }
	            }

                // Must run after the targets above, since it subtracts the totals from them.
                CalculateTargetString();
                
            }
            // Since we can only save one set of data, we have to check for existing saves and then overwrite them.
            else if (hasSaved == false)
            {
                // Any later arrival, such as back from a level, saves progress before counting it.
                SaveLevelData();
                hasSaved = true;
                CalculateMedalTotal();

                UpdateBoxes();

                // If the player has every medal, show the real ending unless it has been seen already.
				if (medals == 16)
				{
					if (UnlockManager.HasSeenRealEnd() == false)
					{
						PelmeVex.Shark.ScreenManager.AddScreen(new EndScreen(true));
                        // Returns at once so no unlocks or tier work run for a screen that is
                        // exiting.
                        ExitScreen();
                        return;
					}
				}
                // All levels complete without every medal shows the normal ending, unless it has been seen already.
                else if (levelsComplete == 16)
                {
                    if (UnlockManager.HasSeenEnd() == false)
                    {
                        PelmeVex.Shark.ScreenManager.AddScreen(new EndScreen(false));
                        ExitScreen();
                        return;
                    }
                }
 
                // The final true differs from the title-screen pass.
                UnlockManager.CheckUnlocks(levelsComplete, medals, true);

                if (debugMode)
				{
					tierUnlocked = 4;
                    tier = 4;
                    menuBox.SetCurrentTier(tier);
                    UpdateBoxes();
				}
				else
				{ 				
	                // If this is a trial version then the player can't access any levels
	                if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == true)
	                {
		                tierUnlocked = 1;
	                }
	                else
	                {
		                if (UnlockManager.TierTwoUnlocked() == true)
		                {
			                tierUnlocked = 2;
			                tier = 2;
			                targetLevels = 8;
			                targetMedals = 5;
		                }
		                else
		                {
			                targetLevels = 4;
			                targetMedals = 0;
		                }
		
		                if (UnlockManager.TierThreeUnlocked() == true)
		                {
			                tierUnlocked = 3;
			                tier = 3;
			                targetLevels = 12;
			                targetMedals = 9;
		                }
		
		                if (UnlockManager.TierFourUnlocked() == true)
		                {
			                tierUnlocked = 4;
                            tier = 4;
		                }

                        menuBox.SetCurrentTier(tier);
                        UpdateBoxes();
                    }

                    // Unlike the title-screen branch, this sits inside the non-debug branch, so
                    // debug mode leaves targetStr unchanged.
                    CalculateTargetString();
	            }	
				
	            // Make sure we've got the main theme playing.
	            if (PelmeVex.Shark.SoundManager.MusicStopped())
	            {
	                PelmeVex.Shark.SoundManager.PlayMusic("music/mainTheme", true);
	            }
            }
			
            Microsoft.Xna.Framework.Input.GamePadState gs = Microsoft.Xna.Framework.Input.GamePad.GetState(PelmeVex.Shark.PlayerOne);
            
            // base.Update runs the alarms that set handleInput, before input is read.
            base.Update();
            
            // Stops the player from going through the screens too fast.
            if (handleInput)
            { 
				// Handles the input from the controller to control the menu.
                HandleInput(gs);
            }
           
			// Saves the state
            oldGamePadState = gs;
        }

		
		// Standard XNA Draw method to render the screen
        public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Draw(gameTime);
            
            PelmeVex.Shark.SpriteBatch.DrawString(smallFont, "Press START for menu",
		         new Microsoft.Xna.Framework.Vector2(120, 140), Microsoft.Xna.Framework.Color.White);
            
            PelmeVex.Shark.SpriteBatch.DrawString(infoFont, targetStr,
		         new Microsoft.Xna.Framework.Vector2(120, 530), Microsoft.Xna.Framework.Color.White);
            
            UnlockManager.Render();
        }

		
		// Handling all the input from the GamePad and allowing the player to select a level
        // to play. Options that aren't selectable will be greyed out (i.e. levels on tiers
        // locked)
        private void HandleInput(Microsoft.Xna.Framework.Input.GamePadState gs)
        {
            if (canInput == true)
            {
                // A counts only on the frame it goes from released to pressed.
                if (gs.Buttons.A == Microsoft.Xna.Framework.Input.ButtonState.Pressed && oldGamePadState.Buttons.A 
                    != Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                {
                    // The A button tells the game to go to the next tier or level depending on which box
                    // is selected.
                    if (UnlockManager.DialogShown() == true)
                    {
                        // If we're viewing medal info then close the dialog in the Xbox Live section.
                        UnlockManager.CloseDialog();
                    }
                    else if (menuBox.IsTierMode) 
                    {
                        // Handling tiers.
                        menuBox.IsTierMode = false;
                        activeBox = 0;
                        // activeBox is 0 here, so this is the first level of the tier: tier 3
                        // gives level 9.
                        currentLevel = ((tier - 1) * 4) + (activeBox + 1);
                        
                        PelmeVex.SoundManager.PlaySound("menuForward");

                        UpdateBoxes();
                    }
                    else if (tier == 0)
                    {
                        // The tutorial demonstation levels.
                        if (activeBox == 0)
                        {
                            PelmeVex.Shark.ScreenManager.AddScreen(new TutorialScreen1());
                        }
                        if (activeBox == 1)
                        {
                            PelmeVex.Shark.ScreenManager.AddScreen(new TutorialScreen2());
                        }
                        if (activeBox == 2)
                        {
                            PelmeVex.Shark.ScreenManager.AddScreen(new TutorialScreen3());
                        }

                        ExitScreen();
                    }
                    // Handling levels.
                    else if (tier <= tierUnlocked) 
                    {
						// If we've got a valid level then we can set it and start the level.
                        Global.CurrentLevel = currentLevel;                        
                        PelmeVex.Shark.ScreenManager.AddScreen(new GameScreen()); 
                        ExitScreen();
                    }
                    else
                    {
                        PelmeVex.SoundManager.PlaySound("pollColZone");
                    }
                }

                // The back button will display the box for tier selecting.
                if (UnlockManager.DialogShown() == false)
                {

                    if (gs.Buttons.B == Microsoft.Xna.Framework.Input.ButtonState.Pressed 
                        && oldGamePadState.Buttons.B != Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        if (menuBox.IsTierMode == false)
                        {
                            menuBox.IsTierMode = true;
                            // Returns focus to the tier box, matching the -1 rule.
                            activeBox = -1;
                            UpdateBoxes();
                        }

                        PelmeVex.SoundManager.PlaySound("pollColZone");
                    }
                    // The Y button will go to the options screen.
                    if (gs.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Pressed 
                        && oldGamePadState.Buttons.Y != Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        PelmeVex.Shark.ScreenManager.AddScreen(new OptionsScreen());
                        ExitScreen();
                        PelmeVex.SoundManager.PlaySound("menuBack");
                    }
                    // The left thumbstick or DPad right will navigate to the next level box if applicable.
                    if (gs.ThumbSticks.Left.X > 0.2f || gs.DPad.Right == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        if (menuBox.IsTierMode == false)
                        {
		                    if (tier == 0)
		                    {
                                // The tutorial tier has boxes 0 to 2 only, and currentLevel is not
                                // used there.
                                if (activeBox < 2)
                                {
                                    activeBox++;                                
                                    handleInput = false;
                                    handleInputAlarm = AddAlarm(150.0f, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                                    PelmeVex.SoundManager.PlaySound("menuselect");
                                    UpdateBoxes();
                                }
		                    }
		                    else
		                    {
                                if (activeBox < 3)
                                {
                                    activeBox++;
                                    currentLevel = ((tier - 1) * 4) + (activeBox + 1);
                                
                                    handleInput = false;
                                    handleInputAlarm = AddAlarm(150.0f, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                                    PelmeVex.SoundManager.PlaySound("menuselect");
                                    UpdateBoxes();
                                }
                            }
                        }
                    }

                    // The left thumbstick or DPad left will navigate to the previous level box if applicable.
                    if (gs.ThumbSticks.Left.X < -0.2f || gs.DPad.Left == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        // Can only move to the next visible box, as long as its visible.
                        if (menuBox.IsTierMode == false && activeBox > 0)
                        {
                            activeBox--;
                            currentLevel = ((tier - 1) * 4) + (activeBox + 1);
                            
                            handleInput = false;
                            handleInputAlarm = AddAlarm(150.0f, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                            UpdateBoxes();
                            PelmeVex.SoundManager.PlaySound("menuselect");
                        }
                    }
                    
                    // The DPad or left thumbstick up will navigate to the tier above,
                    // but only if the screen is in menuBox mode.
                    if (gs.ThumbSticks.Left.Y > 0.2f || gs.DPad.Up == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        if (menuBox.IsTierMode == true)
                        {
                            // Can only cycle though visible boxes.
                            if (tier > 0)
                            { 
                                menuBox.SetCurrentTier(--tier);
                                handleInput = false;
                                handleInputAlarm = AddAlarm(150.0f, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                                UpdateBoxes();
                                PelmeVex.SoundManager.PlaySound("menuselect");
                            }
                        }
                    }

                    // The DPad or left thumbstick down will navigate to the tier below,
                    // but only if the screen is in menuBox mode.
                    if (gs.ThumbSticks.Left.Y < -0.2f || gs.DPad.Down == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        if (menuBox.IsTierMode == true)
                        {
                            // Save the grind and only allow the player to cycle through visible boxes.
                            if (tier < 4)
                            {
                                menuBox.SetCurrentTier(++tier);
                                handleInput = false;
                                handleInputAlarm = AddAlarm(150.0f, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                                UpdateBoxes();
                                PelmeVex.SoundManager.PlaySound("menuselect");
                            }
                        }
                    }
                    
                    if (gs.Buttons.Start == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        if (oldGamePadState.Buttons.Start != Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                        {
                            // Then bring up the pause screen.
                            canInput = false;
                            handleInput = false;
                            PelmeVex.Shark.ScreenManager.AddScreen(new MenuScreen(this, gamerCanAccessLive));
                        }
                    }
                }
            }
        }
        
		
		// Action method for the alarm to be called to enable input.
        void InputEnable()
        {
            handleInput = true;
        }

		
		// Updates the boxes and adjusts the colours and icons accordingly.
        private void UpdateBoxes()
        {
            // Tutorial demo tiers only 3 levels.
            if (tier == 0)
            {
                // The fourth box is hidden on the tutorial tier, and its stale state is left as it
                // is.
                levelBox[3].Visible = false;
                levelBox[0].TextStringAlign("T1", PelmeVex.Text.TextAlign.Center);
                levelBox[1].TextStringAlign("T2", PelmeVex.Text.TextAlign.Center);
                levelBox[2].TextStringAlign("T3", PelmeVex.Text.TextAlign.Center);
                
            	// Update the boxes and their icons/colors.
                for (int i = 0; i < 3; i++)
                {
	                if (i == activeBox)
	                {
		                levelBox[i].BoxSelected = true;
                        levelBox[i].GotNone();
	                }
	                else
	                {
		                levelBox[i].BoxSelected = false;
                        levelBox[i].GotNone();
	                }
					
	            }
            }
            else
            {
                levelBox[3].Visible = true;

                // Update the boxes and their icons/colors.
                for (int i = 0; i < 4; i++)
                {
	                if (i == activeBox)
	                {
		                levelBox[i].BoxSelected = true;
	                }
	                else
	                {
		                levelBox[i].BoxSelected = false;
	                }

                    // Different tiers have different level numbers so we'll need to compensate for that.
					if (tier == 1)
                    {
						// Tier 1 shows 01 to 04, tier 2 shows 05 to 08, tier 3 shows 09 then 10 to
						// 12, and tier 4 shows 13 to 16, all as two digits.
						levelBox[i].TextStringAlign("0" + (i + 1).ToString(), PelmeVex.Text.TextAlign.Center);
					}
					else if (tier == 2)
                    {
						levelBox[i].TextStringAlign("0" + (i + 5).ToString(), PelmeVex.Text.TextAlign.Center);
					}
					else if (tier == 3)
                    {
						if (i == 0)
						{
							levelBox[i].TextStringAlign("0" + (i + 9).ToString(), PelmeVex.Text.TextAlign.Center);
						}
						else
						{
							levelBox[i].TextStringAlign((i + 9).ToString(), PelmeVex.Text.TextAlign.Center);
						}
					}
					else if (tier == 4)
                    {
						levelBox[i].TextStringAlign("" + (i + 13).ToString(), PelmeVex.Text.TextAlign.Center);
					}
	                
                    if (tier > 0)
                    {
	                    // Setting the box icons to finished, medaled or locked.
                        // Medal piece.
                        if (Global.LevelScore[i + ((tier - 1) * 4)] == 0)
                        {
                            levelBox[i].GotMedal();
                        }
                        // Tick piece.
                        else if (Global.LevelScore[i + ((tier - 1) * 4)] != -1)
                        {
                            levelBox[i].GotTick();
                        }
						// Locked piece.
						else if (tier > tierUnlocked)
						{
							levelBox[i].GotLock();
						}
						// No icon piece.
						else
						{
							levelBox[i].GotNone();
						}
	                }
					// Locked tutorial box.
					else
					{
	                    levelBox[i].GotNone();
					}
				}
	        }
        }

		
		// Saves the data for all the levels to the storage device. If this is the first play through
		// then the medals and level fields will have a default state set at -1, but if the player
		// has played before then force a save to update the save data after every level.
        public void SaveLevelData()
        {
            // Only save or load if the screen manager says so.
            if (PelmeVex.Shark.CanSaveOrLoad() == false)
            {
                // Returns before showing the save icon, so guests never see it.
                return;
            }

            // Save the level data if applicable.
            if (PelmeVex.Shark.GetStorageDevice != null)
            {
                // The delegate runs later, so it serializes whatever Global.LevelScore holds by
                // then.
                if (PelmeVex.Shark.GameStorage.IsReady)
                {
                    // Begin the save process using the application name & filename.
                    PelmeVex.Shark.GameStorage.SaveAsync("greenTechPlus", 
                    "levelsave.sav", delegate(System.IO.Stream stream)
                    {
                        // Serialization.
                        System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(int[]));
                        s.Serialize(stream, Global.LevelScore);
                    });
                }
            
                // The icon shows for 1200 alarm units whenever a storage device exists, even if
                // the store was not ready and no save began.
                saveIcon.Enable();
                AddAlarm(1200.0f, PelmeVex.ALARMTYPE.NONLOOP, RemoveSaveImage);
            }
        }

		
		// Calculates the medal total to display on the medal box.
        private void CalculateMedalTotal()
        {
            medals = 0;
            
			// The score in this case is set to -1 for levels that haven't been completed, 0 for levels
			// that have been completed with a medal, and above zero for levels completed without
			// a medal (as per the requires rules for such a case).
			levelsComplete = 0;
			// Medals count inside completion, so a medalled level adds to both totals.
			for (int i = 0; i < Global.LevelScore.Length; i++)
            {
                if (Global.LevelScore[i] == 0)
                {
                    medals++;
                }
                if (Global.LevelScore[i] != -1)
                {
                    levelsComplete++;
                }
            }
            
            medalsBox.SetMedalAmount(medals);
        }

		
		// Remove the save icon.
        private void RemoveSaveImage()
        {
            saveIcon.Disable();
        }

		
		// Calculates the number of medals and levels the player needs to complete as well as if they
		// have enough to progress to the next tier.
        void CalculateTargetString()
        {
            // If the player is a guest we inform them they can't and don't need to worry
            // about the targets.
            if (PelmeVex.Shark.CanSaveOrLoad() == false)
            {
                targetStr = "Guest accounts cannot save progress.";
                return;
            }
           
            // As above except in the case of being in trial mode.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == true)
            {
                targetStr = "Only Tier 1 available\nin trial mode.";
                return;
            }
            
            // Changes the fields in place, so a second call without resetting the targets
            // subtracts again.
            targetMedals -= medals;
            targetLevels -= levelsComplete;
            
            // When both targets are met, targetStr keeps its earlier value.
            if (targetMedals <= 0 && targetLevels <= 0)
            {
                // Blank to show the next tier is unlocked.
                return;
            }
            
            string levelStr = "";
            string medalStr = "";
            
            if (targetLevels == 1)
            {
                levelStr = "1 level";
            }
            else if (targetLevels > 1)
            {
                levelStr = string.Format("{0} levels", targetLevels);
            }
            
            if (targetMedals == 1)
            {
                medalStr = "1 medal";
            }
            else if (targetMedals > 1)
            {
                medalStr = string.Format("{0} medals", targetMedals);
            }

            // Build the string to display the final message.
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            // Example: 2 levels and 1 medal give "2 levels and\n1 medal to next tier."
            if (targetLevels > 0)
            {
                strBuilder.Append(levelStr);
                if (targetMedals > 0)
                {
                     strBuilder.AppendFormat(" and\n{0} to next tier.", medalStr);
                }
                else
                {
                     strBuilder.Append(" to next tier.");
                }
            }
            else
            {
                strBuilder.AppendFormat("{0} to next tier.", medalStr);
            }
            targetStr = strBuilder.ToString();
        }
    }
}
