/*
 * Runs the game as a state machine keyed on a StateManager code: title menu, story screen, ship
 * select, play and exit. Each Update first reads the keyboard through GetKeyboardInput, which both
 * switches states and steers the ship. During play it then calls UpdateShip, UpdateVirii,
 * UpdateWorld and UpdateCollisions, in that order. Draw picks the screen for the current state
 * and, in play, stacks separate SpriteBatch layers: background, shots, sprites, then HUD. Counters
 * shared by these methods (recharge, reload, invincibleTime, recoverTime) count Update calls, and
 * StartGame must run before ResetGame, which builds each level's viruses.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace TALBEFEN
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class GameEngine : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Counted down once per play-state Update in UpdateCollisions; while it is above zero the
        /// ship cannot fire, is drawn tinted and ignores virus contact.
        /// </summary>
        const int INVINCIBLE = 150; //3 seconds invincibility.
        /// <summary>
        /// Length of the red hurt tint: any shot hit resets recoverTime to this, and
        /// UpdateCollisions clears every virus's hurt flag once it has counted down to zero.
        /// </summary>
        const int RECOVER = 10;

        /// <summary>
        /// Caps viruses per level: ResetGame spawns the level number's worth of viruses but never
        /// more than 25, so level 30 still spawns 25.
        /// </summary>
        const int LEVEL_MAX = 25;
        
        /// <summary>
        /// Requested back-buffer size; the pause and game-over images are centred on these values,
        /// while the HUD and the playfield are sized from the window's client bounds.
        /// </summary>
        const int SCREEN_WIDTH = 1600;
        const int SCREEN_HEIGHT = 1024;

        
            //Vars and stuff.


        GraphicsDeviceManager graphics;
        /// <summary>
        /// Loads every texture used here; UnloadContent releases them all together through this one
        /// manager.
        /// </summary>
        ContentManager content;

        /// <summary>
        /// Holds the current screen code; Update, Draw and GetKeyboardInput all branch on it, and
        /// within this class only GetKeyboardInput changes it.
        /// </summary>
        StateManager stm;

        //Origin location.
        Vector2 screenOrigin;
        //Position of selector arrow.
        Vector2 selectorPos;
        //What is selected in the menu.
        string selected;

        /// <summary>
        /// False until StartGame has built the level and ship; setting it back to false makes the
        /// next play-state Update rebuild both from scratch.
        /// </summary>
        bool gameReady;
        /// <summary>
        /// True while a weapon token is on the field, which stops UpdateCollisions from rolling for
        /// another one and makes it test for pickup instead.
        /// </summary>
        bool weapInPlay;
        /// <summary>
        /// Freezes the simulation but not input, so the keys that resume play are still read.
        /// </summary>
        bool paused;
        /// <summary>
        /// Set when the ship is hit with no lives left; only StartGame clears it.
        /// </summary>
        bool gameOver;

        /// <summary>
        /// 1 or 2, the weapon the token grants; read only while weapInPlay is true.
        /// </summary>
        int weapType;
        /// <summary>
        /// Top-left corner of the token, used both to draw it and as its box corner in
        /// CheckCollision.
        /// </summary>
        Vector2 weapPos;

        //Some variables.
        float recharge;
        /// <summary>
        /// Fire-rate counter: UpdateShip raises it by 0.05 each call, and Space fires only once it
        /// exceeds the ship's recharge value.
        /// </summary>
        float reload;
        /// <summary>
        /// Angle in radians of the spinning ship on the select screen; it grows by one degree each
        /// Update and restarts at zero on every selection change.
        /// </summary>
        float rotation;
        /// <summary>
        /// Gains 200 per virus destroyed and 200 for picking up the weapon already held.
        /// </summary>
        int score;
        /// <summary>
        /// Frames left in the hurt tint; one value shared by all viruses, not kept per virus.
        /// </summary>
        int recoverTime;
        /// <summary>
        /// Keeps decreasing below zero during play; every check only tests whether it is at or
        /// below zero.
        /// </summary>
        int invincibleTime;
        
        /// <summary>
        /// One generator for virus spawn points, weapon spawn rolls and token positions; it is also
        /// handed to each Virus.
        /// </summary>
        System.Random worldRand;

        //For writing text on the screen.
        BitmapFont nastyFont;

        //LAYERS
        SpriteBatch backgroundLayer;//Used for the gameBackground
        /// <summary>
        /// Draw begins and ends each layer in turn, background, shots, this one, then text, so each
        /// later batch paints over the earlier ones.
        /// </summary>
        SpriteBatch activeLayer;//Everything else.
        SpriteBatch shotLayer;//Used for the shot.
        SpriteBatch textLayer; //Used for the text
            
        // TEXTURES
        Texture2D ship1Texture;
        Texture2D ship2Texture; 
        Texture2D ship3Texture; 
        Texture2D virusTexture; 
        Texture2D shot0Texture;
        Texture2D shot1Texture;
        Texture2D shot2Texture; 
        Texture2D weap1Texture;
        Texture2D weap2Texture;
        Texture2D lifeTexture;
        Texture2D selector;

        /// <summary>
        /// Full-screen backdrops are drawn at (0, 0); the pause and game-over images are centred
        /// instead.
        /// </summary>
        Texture2D gameBackground;
        Texture2D titleScreen;
        Texture2D selectScreen;
        Texture2D storyScreen;
        Texture2D pauseScreen;
        Texture2D gameOverScreen;

        // AUDIO

        AudioEngine audioEngine;
        /// <summary>
        /// Both banks are bound to audioEngine, and every cue is fetched by name from soundBank.
        /// </summary>
        WaveBank waveBank;
        SoundBank soundBank;

        /// <summary>
        /// Fetched again from the sound bank before every play, so each key press gets its own cue.
        /// </summary>
        Cue selectCue;
        /// <summary>
        /// Set to zap, zap2 or zap3 according to the ship's weapon type at the moment of firing.
        /// </summary>
        Cue zapCue;

        

        // OBJECTS

        Ship ship;               

        /// <summary>
        /// Holds the level number, the count of enemies left and the playfield bounds lowerSize to
        /// size, which are used to spawn, bounce and cull.
        /// </summary>
        Level level;

        /// <summary>
        /// Live viruses; each pass over them moves every entry off the front into a new list, so
        /// order is kept from frame to frame.
        /// </summary>
        LinkedList<Virus> virii;

        //Objects done.





        //Keyboard input info.
        KeyboardState currentState;

		/// <summary>
		/// Sets menu defaults: the arrow at (500, 565) sits on the initial selection "new", and all
		/// timers start as for a fresh game.
		/// </summary>
		public GameEngine( )
		{
			this.graphics = new GraphicsDeviceManager( this );
			this.content = new ContentManager( this.Services );
            this.stm = new StateManager();

            this.selectorPos = new Vector2();
            this.selectorPos.X = 500;
            this.selectorPos.Y = 565;
            
            this.screenOrigin = new Vector2();
            // Taken from the window's client bounds as they are at construction time.
            this.screenOrigin.X = this.Window.ClientBounds.Width / 2;
            this.screenOrigin.Y = this.Window.ClientBounds.Height / 2;

			// The requested size is applied when the graphics device is created, after this
			// constructor returns.
			this.graphics.PreferMultiSampling = false;
			this.graphics.PreferredBackBufferWidth = GameEngine.SCREEN_WIDTH;
			this.graphics.PreferredBackBufferHeight = GameEngine.SCREEN_HEIGHT;

            // The menu starts on "new", matching the arrow's Y of 565.
            this.selected = "new";

            this.gameReady = false;
            this.gameOver = false;

            this.recharge = 0;
            this.reload = 0;
            this.rotation = 0;
            // Both timers start full; StartGame does not touch them, and ResetGame refills
            // invincibleTime at the start of every level.
            this.recoverTime = GameEngine.RECOVER;
            weapInPlay = false;

            this.worldRand = new System.Random();

            this.invincibleTime = GameEngine.INVINCIBLE;
		}

		/// <summary>
		/// Allows the game to perform any initialization it needs to before starting to run.
		/// This is where it can query for any required services and load any non-graphic
		/// related content.  Calling base.Initialize will enumerate through any components
		/// and initialize them as well.
		/// </summary>
		protected override void Initialize( )
		{
            // Audio is set up before base.Initialize, which in turn calls LoadContent, so the
            // banks exist before any input can play a cue.
            this.audioEngine = new AudioEngine("resources/sounds/sounds.xgs");
            this.waveBank = new WaveBank(this.audioEngine, "resources/sounds/Wave Bank.xwb");
            this.soundBank = new SoundBank(this.audioEngine, "resources/sounds/Sound Bank.xsb");
			base.Initialize( );
		}

		/// <summary>
		/// LoadContent will be called once per game and is the place to load
		/// all of your content.
		/// </summary>
		protected override void LoadContent( )
		{
			// Four batches share one graphics device, and Draw uses them as layers: the order of
			// their End calls decides what paints over what.
			this.activeLayer = new SpriteBatch( this.graphics.GraphicsDevice );
            this.backgroundLayer = new SpriteBatch(this.graphics.GraphicsDevice);
            this.shotLayer = new SpriteBatch(this.graphics.GraphicsDevice);
            this.textLayer = new SpriteBatch(this.graphics.GraphicsDevice);

            this.ship1Texture = this.content.Load<Texture2D>("resources/textures/ship1");
            this.ship2Texture = this.content.Load<Texture2D>("resources/textures/ship2");
            this.ship3Texture = this.content.Load<Texture2D>("resources/textures/ship3");
            this.virusTexture = this.content.Load<Texture2D>("resources/textures/virus");
            this.shot0Texture = this.content.Load<Texture2D>("resources/textures/shot0");
            this.shot1Texture = this.content.Load<Texture2D>("resources/textures/shot1");
            this.shot2Texture = this.content.Load<Texture2D>("resources/textures/shot2");
            this.weap1Texture = this.content.Load<Texture2D>("resources/textures/weap1");
            this.weap2Texture = this.content.Load<Texture2D>("resources/textures/weap2");
            this.lifeTexture = this.content.Load<Texture2D>("resources/textures/life");
            this.selector = this.content.Load<Texture2D>("resources/textures/selector");

            

            this.gameBackground = this.content.Load<Texture2D>("resources/textures/gamebackground");
            this.titleScreen = this.content.Load<Texture2D>("resources/textures/titlescreenwide");
            this.selectScreen = this.content.Load<Texture2D>("resources/textures/selectscreenwide");
            this.storyScreen = this.content.Load<Texture2D>("resources/textures/storyscreenwide");
            this.pauseScreen = this.content.Load<Texture2D>("resources/textures/pausedscreen");
            this.gameOverScreen = this.content.Load<Texture2D>("resources/textures/gameoverscreen");

            // The font is built from an XML description and then given the graphics device through
            // Reset before Draw calls DrawString.
            nastyFont = new BitmapFont("resources/fonts/alba.xml");
            nastyFont.Reset(graphics.GraphicsDevice);
            

		}

		/// <summary>
		/// UnloadContent will be called once per game and is the place to unload
		/// all content.
		/// </summary>
		protected override void UnloadContent( )
		{
			// Releases everything loaded through content; the audio objects were not loaded
			// through it.
			this.content.Unload( );
		}

		/// <summary>
		/// Allows the game to run logic such as updating the world,
		/// checking for collisions, gathering input, and playing audio.
		/// </summary>
		protected override void Update( GameTime gameTime )
		{
            
            
            // Menu input is polled only every 20 Updates, so a held key moves the arrow at most
            // once per 20 frames instead of racing through the options.
            if (stm.state == stm.StateMenu())
            {
                recharge += 1.0f;
                if (recharge >= 20.0f)
                {
                    this.GetKeyboardInput();
                    recharge = 0;
                }
            }
            else if (stm.state == stm.StateSelect())
            {
                // The select and story screens read keys every frame, but GetKeyboardInput acts
                // only once recharge has reached 20 and then resets it.
                recharge += 1.0f;
                // Spins the highlighted ship by one degree per Update.
                rotation += MathHelper.ToRadians(1.0f);
                this.GetKeyboardInput();
            }
            else if (stm.state == stm.StateGame())
            {
                // recharge keeps counting during play, so Escape can toggle pause at most once per
                // 20 Updates.
                recharge += 1.0f;
                if (!gameReady)
                {
                    // On the first play frame StartGame builds the level and ship, then ResetGame
                    // moves to the first level and spawns its viruses; input and simulation begin
                    // next frame.
                    this.StartGame();
                    this.ResetGame();
                }
                else if (level.enemiesLeft == 0)
                {
                    // A cleared level goes straight to the next: ResetGame raises the level number
                    // and respawns viruses, spending that frame without input or movement.
                    this.ResetGame();
                }
                else
                {
                    // Input runs before the simulation, so steering and firing take effect in the
                    // same frame; while paused only input runs, which is how play resumes.
                    this.GetKeyboardInput();
                    if (!paused)
                    {
                        // Order matters here: the ship moves, then the viruses move, then shots
                        // advance and destroy, and finally contact and pickups are judged on the
                        // new positions.
                        this.UpdateShip();
                        this.UpdateVirii();
                        this.UpdateWorld();
                        this.UpdateCollisions();
                    }
                }

            }
            else if (stm.state == stm.StateStory())
            {
                recharge += 1.0f;
                this.GetKeyboardInput();

            }
            else if (stm.state == stm.StateEnd())
            {
                this.Exit();
            }

            // The audio engine is updated every frame in every state so that queued cues keep
            // playing.
            this.audioEngine.Update();
			base.Update( gameTime );
		}

		/// <summary>
		/// This is called when the game should draw itself.
		/// </summary>
		protected override void Draw( GameTime gameTime )
		{

            // Draw mirrors Update's state branches; the play branch also waits for gameReady, so
            // level and ship exist before they are read.
            if (stm.state == stm.StateMenu())
            {
                backgroundLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                backgroundLayer.Draw(titleScreen, new Vector2(0, 0), Color.White);
                backgroundLayer.Draw(this.selector, this.selectorPos, Color.White);//DRAW SELECTION ARROW
                backgroundLayer.End();

            }
            else if (stm.state == stm.StateStory())
            {
                backgroundLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                backgroundLayer.Draw(storyScreen, new Vector2( 0, 0), Color.White);
                backgroundLayer.End();
            }
            else if (stm.state == stm.StateSelect())
            {
                
                this.backgroundLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                backgroundLayer.Draw(selectScreen, new Vector2(0, 0), Color.White);
                this.backgroundLayer.End();
                this.activeLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                // Each ship is drawn at four times its texture size. The selected one uses a
                // destination corner 100 pixels further right and down, with its texture centre as
                // origin, so it spins about that point instead of about its corner.
                if (!this.selected.Equals("ship2"))
                {
                    this.activeLayer.Draw(this.ship2Texture, new Rectangle(175, 550, ship2Texture.Width * 4, ship2Texture.Height * 4), Color.White); //DRAW SHIP
                }
                else
                {
                    this.activeLayer.Draw(this.ship2Texture, new Rectangle(275, 650, ship2Texture.Width * 4, ship2Texture.Height * 4), null, Color.White,
                        this.rotation, new Vector2(this.ship2Texture.Width / 2, this.ship2Texture.Height / 2), SpriteEffects.None, 0.0f); //DRAW SHIP
                }
                if (!this.selected.Equals("ship1"))
                {
                    this.activeLayer.Draw(this.ship1Texture, new Rectangle(685, 550, ship1Texture.Width * 4, ship1Texture.Height * 4), Color.White); //DRAW SHIP
                }
                else
                {
                    this.activeLayer.Draw(this.ship1Texture, new Rectangle(785, 650, ship1Texture.Width * 4, ship1Texture.Height * 4), null, Color.White,
                        this.rotation, new Vector2(this.ship1Texture.Width / 2, this.ship1Texture.Height / 2), SpriteEffects.None, 0.0f); //DRAW SHIP
                }
                if (!this.selected.Equals("ship3"))
                {
                    this.activeLayer.Draw(this.ship3Texture, new Rectangle(1235, 550, ship3Texture.Width * 4, ship3Texture.Height * 4), Color.White); //DRAW SHIP
                }
                else
                {
                    this.activeLayer.Draw(this.ship3Texture, new Rectangle(1335, 650, ship3Texture.Width * 4, ship3Texture.Height * 4), null, Color.White,
                        this.rotation, new Vector2(this.ship3Texture.Width / 2, this.ship3Texture.Height / 2), SpriteEffects.None, 0.0f); //DRAW SHIP
                }


                this.activeLayer.End();
                
            }
            else if (stm.state == stm.StateGame() && gameReady)
            {                
                // Paused and game over each replace the whole scene with one centred image; pause
                // takes precedence if both are set.
                if (paused)
                {
                    this.activeLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    // Centring example: a 400-pixel-wide image on the 1600 back buffer lands at x
                    // = 800 - 200 = 600.
                    this.activeLayer.Draw(this.pauseScreen, new Vector2(this.graphics.PreferredBackBufferWidth/2 - this.pauseScreen.Width/2, this.graphics.PreferredBackBufferHeight/2 - this.pauseScreen.Height/2), Color.White);

                    this.activeLayer.End();
                }
                else if (gameOver)
                {
                    this.activeLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    this.activeLayer.Draw(this.gameOverScreen, new Vector2(this.graphics.PreferredBackBufferWidth / 2 - this.gameOverScreen.Width / 2, 
                        this.graphics.PreferredBackBufferHeight / 2 - this.gameOverScreen.Height / 2), Color.White);

                    this.activeLayer.End();
                }
                else
                {
                    // DRAW GAME SCENE


                    this.backgroundLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    this.backgroundLayer.Draw(gameBackground, new Vector2(0, 0), Color.White);

                    this.backgroundLayer.End();


                    //DRAW SHOTS (if any)

                        //Do it this way to account for collisions.
                    this.shotLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    // Shots are drained front to back into a new list that then replaces the old
                    // one, so the same shots stay in the same order.
                    LinkedList<Shot> newShotList = new LinkedList<Shot>();
                    while (ship.shots.Count > 0)
                    {


                        Shot shot = ship.shots.First.Value;
                        if (shot.type == 0)
                        {
                            // Shot rotation is drawn 90 degrees less than shot.rot, pivoting on
                            // the shot's own origin.
                            this.shotLayer.Draw(this.shot0Texture, new Vector2(shot.pos.X, shot.pos.Y), null, Color.White,
                            shot.rot - MathHelper.ToRadians(90), shot.origin, 1.0f, SpriteEffects.None, 0);
                        }
                        else if (shot.type == 1)
                        {
                            this.shotLayer.Draw(this.shot1Texture, new Vector2(shot.pos.X, shot.pos.Y), null, Color.White,
                            shot.rot - MathHelper.ToRadians(90), shot.origin, 1.0f, SpriteEffects.None, 0);
                        }
                        else if (shot.type == 2)
                        {
                            this.shotLayer.Draw(this.shot2Texture, new Vector2(shot.pos.X, shot.pos.Y), null, Color.White,
                            shot.rot - MathHelper.ToRadians(90), shot.origin, 1.0f, SpriteEffects.None, 0);
                        }

                        newShotList.AddLast(ship.shots.First.Value);
                        ship.shots.RemoveFirst();

                    }

                    this.ship.shots = newShotList;


                    // The token shares the shot batch, so it draws above the background and below
                    // the ship and viruses.
                    if (weapInPlay) //Drawing weapon token
                    {
                        if (weapType == 1)
                        {
                            this.shotLayer.Draw(this.weap1Texture, new Vector2(weapPos.X, weapPos.Y), Color.White);
                        }
                        else if (weapType == 2)
                        {
                            this.shotLayer.Draw(this.weap2Texture, new Vector2(weapPos.X, weapPos.Y), Color.White);
                        }
                    }



                    this.shotLayer.End();



                    //DRAW ARTIFACTS
                    this.activeLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                    //DRAW YOUR SHIP
                    if (invincibleTime <= 0)
                    {
                        // shipType 1 to 3 picks the texture; the origin StartGame set at the
                        // texture centre makes the ship turn about its middle.
                        if (ship.shipType == 1)
                        {
                            this.activeLayer.Draw(this.ship1Texture, new Vector2(ship.pos.X, ship.pos.Y), null, Color.White,
                            this.ship.currentRot, this.ship.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                        else if (ship.shipType == 2)
                        {
                            this.activeLayer.Draw(this.ship2Texture, new Vector2(ship.pos.X, ship.pos.Y), null, Color.White,
                            this.ship.currentRot, this.ship.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                        else if (ship.shipType == 3)
                        {
                            this.activeLayer.Draw(this.ship3Texture, new Vector2(ship.pos.X, ship.pos.Y), null, Color.White,
                            this.ship.currentRot, this.ship.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                    }
                    else
                    {
                        // While invincible the ship is tinted: gold for type 1, lawn green for
                        // types 2 and 3.
                        if (ship.shipType == 1)
                        {
                            this.activeLayer.Draw(this.ship1Texture, new Vector2(ship.pos.X, ship.pos.Y), null, Color.Gold,
                            this.ship.currentRot, this.ship.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                        else if (ship.shipType == 2)
                        {
                            this.activeLayer.Draw(this.ship2Texture, new Vector2(ship.pos.X, ship.pos.Y), null, Color.LawnGreen,
                            this.ship.currentRot, this.ship.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                        else if (ship.shipType == 3)
                        {
                            this.activeLayer.Draw(this.ship3Texture, new Vector2(ship.pos.X, ship.pos.Y), null, Color.LawnGreen,
                            this.ship.currentRot, this.ship.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                    }

                    //DRAW THE VIRUS(ES)


                    //Do it this way to account for collisions.
                    LinkedList<Virus> newList = new LinkedList<Virus>();
                    while (virii.Count > 0)
                    {
                        Virus virus = virii.First.Value;


                        // hurt is set by a shot hit in UpdateWorld and cleared for all viruses
                        // when recoverTime runs out, so hit viruses stay red until RECOVER frames
                        // pass with no hit anywhere.
                        if (virus.hurt)
                        {
                            this.activeLayer.Draw(this.virusTexture, new Vector2(virus.pos.X, virus.pos.Y), null, Color.Red,
                            virus.rot, virus.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                        else
                        {
                            this.activeLayer.Draw(this.virusTexture, new Vector2(virus.pos.X, virus.pos.Y), null, Color.White,
                            virus.rot, virus.origin, 1.0f, SpriteEffects.None, 0.0f);
                        }
                        newList.AddLast(virus);

                        virii.RemoveFirst();

                    }


                    this.virii = newList;


                    this.activeLayer.End(); //Technically, draw order doesn't matter for this layer.


                    //Do the same for the text layer
                    this.textLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);


                    nastyFont.DrawString(200, 10, Color.White, "Level");//TEXT
                    nastyFont.DrawString(375, 10, Color.White, this.level.level.ToString());//TEXT
                    
                    // Positions come from the window width; at 1600 the Score label starts at 600,
                    // its value at 800, and the Lives label at 1100.
                    nastyFont.DrawString(this.Window.ClientBounds.Width / 2 - 200, 10, Color.White, "Score");//TEXT
                    nastyFont.DrawString(this.Window.ClientBounds.Width / 2, 10, Color.White, this.score.ToString());//TEXT

                    this.nastyFont.DrawString(this.Window.ClientBounds.Width - 500, 10, Color.White, "Lives");//TEXT

                    // Up to five lives draw one icon each, spaced icon width plus 2 pixels apart
                    // from x = width - 300; more than five draw one icon and an "x N" count.
                    // Example: 3 lives and a 20-pixel icon in a 1600 window give icons at 1300,
                    // 1322 and 1344.
                    if (this.ship.lives <= 5)
                    {
                        for (int i = 0; i < this.ship.lives; i++)
                        {
                            this.textLayer.Draw(this.lifeTexture, new Vector2(i * (this.lifeTexture.Width + 2) + (this.Window.ClientBounds.Width - 300), 35), Color.White);
                        }
                    }
                    else
                    {
                        this.textLayer.Draw(this.lifeTexture, new Vector2((this.Window.ClientBounds.Width - 300), 35), Color.White);
                        this.nastyFont.DrawString(this.Window.ClientBounds.Width - 250, 10, Color.White, "x " + this.ship.lives); //TEXT
                    }



                    this.textLayer.End(); // Technically, this may not matter either

                    


                }
            }


            // base.Draw runs after the scene so that any registered components draw too.
            base.Draw( gameTime );
        }

        /// <summary>
        /// Moves to the next level: the level number rises by one and sets the virus count,
        /// invincibility is refilled, and a new virus list replaces the old one. Score, lives,
        /// weapon and shots in flight carry over unchanged.
        /// </summary>
        public void ResetGame()
        {
            this.level.level++;
            this.level.enemiesLeft = this.level.level;
            this.invincibleTime = GameEngine.INVINCIBLE;

            this.virii = new LinkedList<Virus>();

            // Example: level 27 asks for 27 viruses and is cut to 25; UpdateWorld then counts
            // enemiesLeft down as viruses are destroyed.
            if (this.level.enemiesLeft > GameEngine.LEVEL_MAX)
            {
                this.level.enemiesLeft = GameEngine.LEVEL_MAX;
            }

            // i runs from 1 to the count, so i % 5 == 0 marks the 5th, 10th and so on; 12 viruses
            // give two of kind 0 and ten of kind 1.
            for (int i = 1; i <= this.level.enemiesLeft; i++)
            {
                //Every five, a special virus.
                if (i % 5 == 0)
                {
                    // Next(range) plus lowerSize gives each coordinate a value from lowerSize up
                    // to, but not including, size.
                    this.virii.AddLast(new Virus(worldRand.Next((int)this.level.size.X - (int)this.level.lowerSize.X) + this.level.lowerSize.X,
                    worldRand.Next((int)this.level.size.Y - (int)this.level.lowerSize.Y) + this.level.lowerSize.Y, 0, this.worldRand));
                }
                else
                {
                    this.virii.AddLast(new Virus(worldRand.Next((int)this.level.size.X - (int)this.level.lowerSize.X) + this.level.lowerSize.X,
                    worldRand.Next((int)this.level.size.Y - (int)this.level.lowerSize.Y) + this.level.lowerSize.Y, 1, this.worldRand));
                }
                    // The origin is set after construction to the texture centre, so Draw rotates
                    // each virus about its middle.
                    this.virii.Last.Value.origin.X = this.virusTexture.Width / 2;
                    this.virii.Last.Value.origin.Y = this.virusTexture.Height / 2;
                
                
            }
        }

        /// <summary>
        /// Builds a level sized to the window and the chosen ship at the playfield centre, with
        /// that ship texture's centre as origin, then clears the play flags and the score. It must
        /// run before ResetGame, which reads level.
        /// </summary>
        public void StartGame()
        {
            this.level = new Level(this.Window.ClientBounds.Width, this.Window.ClientBounds.Height);
            if (this.selected.Equals("ship1"))
            {
                this.ship = new Ship(new Vector2(this.level.size.X / 2, this.level.size.Y / 2),
                                        new Vector2(this.ship1Texture.Width / 2, this.ship1Texture.Height / 2), 1);
            }
            else if (this.selected.Equals("ship2"))
            {
                this.ship = new Ship(new Vector2(this.level.size.X / 2, this.level.size.Y / 2),
                                       new Vector2(this.ship2Texture.Width / 2, this.ship2Texture.Height / 2), 2);
            }
            else if (this.selected.Equals("ship3"))
            {
                this.ship = new Ship(new Vector2(this.level.size.X / 2, this.level.size.Y / 2),
                                       new Vector2(this.ship3Texture.Width / 2, this.ship3Texture.Height / 2), 3);
            }
            // Once gameReady is true, Update stops calling StartGame until the pause or game-over
            // menu clears it.
            this.gameReady = true;
            this.gameOver = false;
            this.paused = false;
            this.weapInPlay = false;
            this.score = 0;
        }



        /// <summary>
        /// Reads the keyboard once and handles every held key in turn against the current state.
        /// The state is checked again for each key, so a key that changes the state makes later
        /// keys in the same array be read under the new state. Held keys repeat their effect on
        /// every call; the recharge gates limit how often.
        /// </summary>
        public void GetKeyboardInput()
        {
            

            currentState = Keyboard.GetState();

            Keys[] pressedKeys = currentState.GetPressedKeys();

            foreach (Keys key in pressedKeys)
            {
                if (stm.state == stm.StateMenu())
                {
                    if (key == Keys.Down)
                    {
                        if (this.selected.Equals("new"))
                        {
                            // Menu rows are 115 pixels apart: new at 565, story at 680, quit at
                            // 795; Down from quit wraps back to 565.
                            this.selectorPos.Y += 115;
                            this.selected = "story";
                        }
                        else if (this.selected.Equals("story"))
                        {
                            this.selectorPos.Y += 115;
                            this.selected = "quit";
                        }
                        else if (this.selected.Equals("quit"))
                        {
                            this.selectorPos.Y = 565;
                            this.selected = "new";
                        }
                        this.selectCue = this.soundBank.GetCue("select");
                        this.selectCue.Play();
                    }
                    if (key == Keys.Up)
                    {
                        if (this.selected.Equals("new"))
                        {
                            // Up from new wraps round to quit at 795.
                            this.selectorPos.Y = 795;
                            this.selected = "quit";
                        }
                        else if (this.selected.Equals("story"))
                        {
                            this.selectorPos.Y -= 115;
                            this.selected = "new";
                        }
                        else if (this.selected.Equals("quit"))
                        {
                            this.selectorPos.Y -= 115;
                            this.selected = "story";
                        }
                        this.selectCue = this.soundBank.GetCue("select");
                        this.selectCue.Play();
                    }
                    if (key == Keys.Enter)
                    {
                        this.selectCue = this.soundBank.GetCue("select");
                        this.selectCue.Play();

                        // Choosing new preselects ship1, and every choice zeroes recharge, so the
                        // next screen ignores keys for 20 Updates and the same Enter press does
                        // not carry through.
                        if (this.selected.Equals("new"))
                        {
                            this.stm.state = this.stm.StateSelect();
                            this.selected = "ship1";
                        }
                        else if (this.selected.Equals("story"))
                        {
                            this.stm.state = this.stm.StateStory();
                        }
                        else if (this.selected.Equals("quit"))
                        {
                            this.stm.state = this.stm.StateEnd();
                        }
                        this.recharge = 0;
                    }

                }
                else if (stm.state == stm.StateSelect())
                {
                    // Once the gate is open, any held key resets recharge, so even a key with no
                    // action here causes another 20-Update wait.
                    if (recharge >= 20)
                    {
                        if (key == Keys.Enter)
                        {
                            // gameReady is still false at this point, so the next Update calls
                            // StartGame with the current selection.
                            this.stm.state = this.stm.StateGame();
                        }

                        if (key == Keys.Left)
                        {
                            this.rotation = 0;
                            // Left cycles ship1 to ship2 to ship3 and back to ship1; Right goes
                            // the other way; either one restarts the spin at zero.
                            if (this.selected.Equals("ship1"))
                            {
                                this.selected = "ship2";
                            }
                            else if (this.selected.Equals("ship2"))
                            {
                                this.selected = "ship3";
                            }
                            else if (this.selected.Equals("ship3"))
                            {
                                this.selected = "ship1";
                            }
                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();

                        }
                        if (key == Keys.Right)
                        {
                            this.rotation = 0;
                            if (this.selected.Equals("ship1"))
                            {
                                this.selected = "ship3";
                            }
                            else if (this.selected.Equals("ship2"))
                            {
                                this.selected = "ship1";
                            }
                            else if (this.selected.Equals("ship3"))
                            {
                                this.selected = "ship2";
                            }
                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();
                        }
                        recharge = 0;
                    }
                }
                else if (stm.state == stm.StateStory())
                {
                    if (recharge >= 20)
                    {
                        if (key == Keys.Enter)
                        {
                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();
                            this.stm.state = this.stm.StateMenu();
                        }
                        recharge = 0;
                    }
                }
                else if (stm.state == stm.StateGame())
                {

                    // Escape is checked before the paused branch, so both pausing and unpausing by
                    // Escape go through the same 20-Update gate.
                    if (key == Keys.Escape && recharge >= 20.0f)
                    {
                        recharge = 0f;
                        if (!this.paused)
                        {
                            this.paused = true;
                        }
                        else
                        {
                            this.paused = false;
                        }
                    }

                    if (this.paused)
                    {

                        // Pause menu: 1 resumes, 2 returns to the main menu, 3 ends the program.
                        if (key == Keys.D1)
                        {
                            this.paused = false;
                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();
                        }
                        else if (key == Keys.D2)
                        {
                            recharge = 0;
                            // Clearing gameReady makes the next play-state Update build a new
                            // level and ship.
                            this.gameReady = false;
                            this.selected = "new"; //So the selector arrow is not confused.
                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();
                            this.stm.state = this.stm.StateMenu();
                        }
                        else if (key == Keys.D3)
                        {
                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();
                            this.stm.state = this.stm.StateEnd();
                        }

                    }
                    else if (this.gameOver)
                    {
                        // Game-over menu: 1 returns to the main menu, 2 ends the program.
                        if (key == Keys.D1)
                        {
                            recharge = 0;
                            this.gameReady = false;
                            this.selected = "new"; //So the selector arrow is not confused.

                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();
                            this.stm.state = this.stm.StateMenu();
                        }
                        else if (key == Keys.D2)
                        {
                            this.selectCue = this.soundBank.GetCue("select");
                            this.selectCue.Play();
                            this.stm.state = this.stm.StateEnd();
                        }
                    }
                    else
                    {
                        // reload is zeroed whenever Space passes the fire-rate gate, even when
                        // invincibility then blocks the shot.
                        if (key == Keys.Space && this.reload > this.ship.getRecharge())
                        {
                            this.reload = 0.0f;
                            if (this.invincibleTime <= 0)
                            {
                                if (this.ship.weaponType == 0)
                                {
                                    this.ship.shoot(this.shot0Texture.Width, shot0Texture.Height);
                                    this.zapCue = this.soundBank.GetCue("zap");
                                }
                                else if (this.ship.weaponType == 1)
                                {
                                    this.ship.shoot(this.shot1Texture.Width, shot0Texture.Height);
                                    this.zapCue = this.soundBank.GetCue("zap2");
                                }
                                else if (this.ship.weaponType == 2)
                                {
                                    this.ship.shoot(this.shot2Texture.Width, shot0Texture.Height);
                                    this.zapCue = this.soundBank.GetCue("zap3");
                                }
                                this.zapCue.Play();
                            }
                        }
                        if (key == Keys.Up)
                        {
                            // Thrust aligns the travel heading with the facing angle; without Up
                            // the ship keeps drifting on its old heading while Left and Right only
                            // turn the nose.
                            this.ship.rot = this.ship.currentRot;
                            if (this.ship.speed < ship.maxSpeed)
                            {
                                this.ship.speed += ship.accel;
                            }

                        }
                        if (key == Keys.Down)
                        {
                            if (this.ship.speed > 0)
                            {
                                // Braking takes three times the friction each frame, down to zero.
                                this.ship.speed = Math.Max(0.0f, this.ship.speed - ship.friction * 3.0f);
                            }
                        }
                        if (key == Keys.Left)
                        {
                            // Turns by rotspeed per Update while the key is held; UpdateShip wraps
                            // the angle into 0 to 2π.
                            this.ship.currentRot -= this.ship.rotspeed;
                        }
                        if (key == Keys.Right)
                        {
                            this.ship.currentRot += this.ship.rotspeed;
                        }
                    }
                    
                }
            }
         }

        /// <summary>
        /// Advances the ship by one frame: recharges the weapon, wraps both angles, applies
        /// friction, moves by last frame's velocity, then either bounces off an edge or recomputes
        /// velocity.
        /// </summary>
        public void UpdateShip()
        {
            //Power up "recharge"
            this.reload += 0.05f;

             

            // % keeps the sign of the left operand, so negative angles stay negative and are
            // shifted up by 2π below; -0.5 becomes about 5.78.
            this.ship.rot %= (float)Math.PI * 2.0f;
            this.ship.currentRot %= (float)Math.PI * 2.0f;

            if (ship.rot < 0)
            {
                this.ship.rot = (float)Math.PI * 2.0f + this.ship.rot;
            }

            if (ship.currentRot < 0)
            {
                this.ship.currentRot = (float)Math.PI * 2.0f + this.ship.currentRot;
            }


            if (this.ship.speed > 0)
            {
                // Friction comes off every frame, and the speed stops at zero instead of turning
                // negative.
                this.ship.speed = Math.Max(0.0f, this.ship.speed - this.ship.friction);
            }

            // The position moves by the velocity worked out on the previous call; the velocity
            // computed below applies on the next one.
            this.ship.pos.X += this.ship.velocity.X;
            this.ship.pos.Y += this.ship.velocity.Y;


            // Outside the X bounds the horizontal velocity is flipped and the heading mirrored as
            // 2π - rot; the flipped velocity is kept instead of recomputed, which carries the ship
            // back in. Being outside on both axes flips both.
            if ((this.ship.pos.X < this.level.lowerSize.X) || (this.ship.pos.X > this.level.size.X))
            {
                this.ship.velocity.X = -this.ship.velocity.X;
                this.ship.rot = ((float)Math.PI * 2.0f) - this.ship.rot;
                
            }
            else
            {
                // Heading 0 points up the screen: with the -π/2 offset, cos gives 0 and sin gives
                // -1, and screen Y grows downward. Example: rot = π/2 moves the ship straight
                // right at full speed.
                this.ship.velocity.X = this.ship.speed * (float)Math.Cos(this.ship.rot -  Math.PI / 2.0);
            }
            if ((this.ship.pos.Y < this.level.lowerSize.Y) || (this.ship.pos.Y > this.level.size.Y))
            {
                this.ship.velocity.Y = -this.ship.velocity.Y;
                // The Y bounce mirrors the heading as π - rot, which can go negative; the next
                // call wraps it.
                this.ship.rot = ((float)Math.PI) - this.ship.rot;
            }
            else
            {
                this.ship.velocity.Y = this.ship.speed * (float)Math.Sin(this.ship.rot - Math.PI / 2.0);
            }
        }

        /// <summary>
        /// Moves every virus by one frame: wraps a negative heading, calls turn with the ship
        /// position, accelerates up to its max speed, moves along the heading, and mirrors the
        /// heading at the playfield edges. Unlike the ship, each virus moves by the velocity
        /// computed in the same call, and no velocity is flipped at an edge.
        /// </summary>
        public void UpdateVirii()
        {
            LinkedList<Virus> newList = new LinkedList<Virus>();
            while(virii.Count > 0)
            {

                Virus virus = virii.First.Value;

                // Only negative headings are shifted by 2π; with no modulo here, headings above 2π
                // are left as they are.
                if (virus.rot < 0)
                {
                    virus.rot = (float)Math.PI * 2.0f + virus.rot;
                }

                virus.turn(ship.pos.X, ship.pos.Y);
                if (virus.speed < virus.maxSpeed)
                {
                    virus.speed += virus.accel;
                }

                // Same convention as the ship: heading 0 moves up the screen.
                virus.velocity.X = virus.speed * (float)Math.Cos(virus.rot - Math.PI / 2.0);
                virus.velocity.Y = virus.speed * (float)Math.Sin(virus.rot - Math.PI / 2.0);

                virus.pos.X += virus.velocity.X;
                virus.pos.Y += virus.velocity.Y;

                if ((virus.pos.X < this.level.lowerSize.X) || (virus.pos.X > this.level.size.X))
                {
                    virus.rot = ((float)Math.PI * 2.0f) - virus.rot;

                }
                if ((virus.pos.Y < this.level.lowerSize.Y) || (virus.pos.Y > this.level.size.Y))
                {
                    virus.rot = ((float)Math.PI) - virus.rot;
                }

                newList.AddLast(virus);
                virii.RemoveFirst();
                
            }

            this.virii = newList;
        }


        /// <summary>
        /// Moves each shot, then tests it against every virus. A shot is kept only if it is still
        /// inside the playfield and hit nothing; a hit drops it. Viruses at or below zero health
        /// are removed as they are checked, counted off enemiesLeft and scored.
        /// </summary>
        public void UpdateWorld()
        {
            //Do it this way to account for dead shots.
            LinkedList<Shot> newShotList = new LinkedList<Shot>();
            while (this.ship.shots.Count > 0)
            {
                bool didUse = false;


                Shot shot = ship.shots.First.Value;

                shot.pos.X += shot.velocity.X;
                shot.pos.Y += shot.velocity.Y;

                // These bounds are inclusive, so a shot exactly on the edge survives.
                if ((shot.pos.X >= this.level.lowerSize.X) && (shot.pos.X <= this.level.size.X) && (shot.pos.Y >= this.level.lowerSize.Y) && (shot.pos.Y <= this.level.size.Y))
                {

                    didUse = true; //Not dead, still in map. Add back to shot list
                }

                //Do it this way to account for collisions.
                LinkedList<Virus> newList = new LinkedList<Virus>();
                // The loop goes through the whole list even after a hit, so one shot can damage
                // every virus it overlaps in the same frame.
                while (this.virii.Count > 0)
                {
                    Virus virus = this.virii.First.Value;

                    //Check for collision here.
                    if (shot.type == 0)
                    {
                        if (CheckCollision(shot.pos, shot0Texture, virus.pos, virusTexture))
                        {
                            virus.health -= shot.damage;
                            virus.hurt = true;
                            // Any hit restarts the shared hurt timer, which keeps every hurt virus
                            // red.
                            this.recoverTime = GameEngine.RECOVER;
                            didUse = false;
                        }
                    }
                    else if (shot.type == 1)
                    {
                        if (CheckCollision(shot.pos, shot1Texture, virus.pos, virusTexture))
                        {
                            virus.health -= shot.damage;
                            virus.hurt = true;
                            this.recoverTime = GameEngine.RECOVER;
                            didUse = false;
                        }
                    }
                    else if (shot.type == 2)
                    {
                        if (CheckCollision(shot.pos, shot2Texture, virus.pos, virusTexture))
                        {
                            virus.health -= shot.damage;
                            virus.hurt = true;
                            this.recoverTime = GameEngine.RECOVER;
                            didUse = false;
                        }
                    }

                    // Health is checked for every virus on each shot's pass, not only the one just
                    // hit; when there are no shots this loop never runs and no virus is removed.
                    if (virus.health <= 0)
                    {
                        this.level.enemiesLeft--;
                        
                        this.score += 200;
                        // An extra life comes when a kill brings the score to a multiple of 4000:
                        // the 20th kill with no pickup bonus gives 4000 and one life. Pickup
                        // points are added elsewhere, so a multiple reached by a pickup gives
                        // none.
                        if (this.score % 4000 == 0)
                        {
                            this.ship.lives++;
                        }

                    }
                    else
                    {
                        newList.AddLast(virus);
                    }

                    this.virii.RemoveFirst();

                }

                // virii is replaced after each shot, so the next shot no longer sees the viruses
                // this one destroyed.
                this.virii = newList;

                if (didUse)
                {
                    newShotList.AddLast(shot);
                }


                // Drops the shot just handled from the front of the old list; didUse has already
                // decided whether it was copied.
                if (this.ship.shots.Count > 0)
                {
                    this.ship.shots.RemoveFirst();
                }

            }
            //Done removing old/collided shots.
            this.ship.shots = newShotList;
        }

        /// <summary>
        /// Ticks the invincibility and hurt timers, rolls for a weapon token or checks for its
        /// pickup, then clears hurt flags and checks each virus against the ship.
        /// </summary>
        public void UpdateCollisions()
        {
            invincibleTime--;
            recoverTime--;
            
            //Random spawning of weapons. Rand 1 - 10,000
            if (!weapInPlay)
            {
                // Next(1, 10000) gives 1 to 9999: 1 to 5 spawns weapon 2 (5 chances in 9999 per
                // frame), 6 to 12 spawns weapon 1 (7 in 9999), and anything else spawns nothing.
                int rand = worldRand.Next(1, 10000);

                if (rand <= 5)
                {
                    weapInPlay = true;
                    weapType = 2;

                    // A random playfield point shifted left and up by the token size, so the
                    // token's box ends before the right and bottom bounds but can start up to one
                    // token size before the left and top ones.
                    this.weapPos = new Vector2(worldRand.Next((int)level.size.X - (int)level.lowerSize.X) + level.lowerSize.X - weap2Texture.Width,
                        worldRand.Next((int)level.size.Y - (int)level.lowerSize.Y) + level.lowerSize.Y - weap2Texture.Height);
                }
                else if (rand <= 12)
                {
                    weapInPlay = true;
                    weapType = 1;

                    this.weapPos = new Vector2(worldRand.Next((int)level.size.X - (int)level.lowerSize.X) + level.lowerSize.X - weap1Texture.Width,
                        worldRand.Next((int)level.size.Y - (int)level.lowerSize.Y) + level.lowerSize.Y - weap1Texture.Height);
                }
                
            }
            else
            {
                if (weapType == 1)
                {
                    if (CheckCollision(ship.pos, ship1Texture, weapPos, weap1Texture))
                    {
                        // Picking up the weapon already held scores 200; otherwise the ship
                        // switches to the new weapon. Either way the token leaves play, and spawn
                        // rolls resume on the next call.
                        if (ship.weaponType == weapType)
                        {
                            this.score += 200;
                        }
                        else
                        {
                            ship.weaponType = weapType;
                        }
                        weapInPlay = false; 
                    }
                    
                }
                else if (weapType == 2)
                {
                    if (CheckCollision(ship.pos, ship1Texture, weapPos, weap2Texture))
                    {
                        if (ship.weaponType == weapType)
                        {
                            this.score += 200;
                        }
                        else
                        {
                            ship.weaponType = weapType;    
                        }
                        weapInPlay = false; 
                    }
                    
                }
            }


            LinkedList<Virus> newList = new LinkedList<Virus>();
            while (this.virii.Count > 0)
            {
                Virus virus = this.virii.First.Value;

                // Every virus is always taken off the front and added to newList at the end of the
                // loop, so this pass keeps the list order and never removes enemies.
                this.virii.RemoveFirst(); //Add back later.


                // recoverTime is shared, so every hurt virus clears at the same time once RECOVER
                // frames pass with no hit.
                if (virus.hurt && recoverTime <= 0)
                {
                    virus.hurt = false;
                }

                // Contact counts only once invincibility has run out; a hit refills
                // invincibleTime, so other viruses touching the ship later in the same pass do
                // nothing.
                if (CheckCollision(virus.pos, virusTexture, ship.pos, ship1Texture) && invincibleTime <= 0)
                {
                    // With lives left the ship loses one and restarts at the playfield centre
                    // facing up, with weapon 0 and full invincibility. At zero lives play goes on,
                    // and the next hit ends the game.
                    if (this.ship.lives > 0)
                    {
                        this.ship.lives -= 1;
                        this.ship.pos.X = this.level.size.X / 2;
                        this.ship.pos.Y = this.level.size.Y /2;
                        this.ship.velocity.X = 0;
                        this.ship.velocity.Y = 0;
                        this.ship.weaponType = 0;
                        this.ship.rot = 0;
                        this.ship.currentRot = 0;
                        this.invincibleTime = GameEngine.INVINCIBLE;
                    }
                    else
                    {
                        this.gameOver = true;
                    }
                }

                newList.AddLast(virus); 
            }

            this.virii = newList;
        } 

        /// <summary>
        /// Treats each position as the top-left corner of its texture's box and returns true when
        /// one of the collider's four corners lies strictly inside the collidee's box; edges that
        /// only touch do not count. If the left edge is within the X range, the right corners are
        /// not tried. Example: a collider at (10,10) of 8x8 against a collidee at (15,12) of 20x20:
        /// left X 10 is outside, right X 18 is inside, top Y 10 is outside, bottom Y 18 is inside,
        /// so the result is true.
        /// </summary>
        public bool CheckCollision(Vector2 collider, Texture2D colliderTex, Vector2 collidee, Texture2D collideeTex)
        {
            //Top Left
            if (collider.X > collidee.X && collider.X < (collidee.X + collideeTex.Width))
            {
                // TL
                if (collider.Y > collidee.Y && collider.Y < (collidee.Y + collideeTex.Height))
                {
                    return true;
                }
                // BL
                if ((collider.Y + colliderTex.Height)  > collidee.Y && (collider.Y + colliderTex.Height) < (collidee.Y + collideeTex.Height))
                {
                    return true;
                }
            }
            else if ((collider.X + colliderTex.Width )> collidee.X && (collider.X + colliderTex.Width) < (collidee.X + collideeTex.Width))
            {
                // TR
                if (collider.Y > collidee.Y && collider.Y < (collidee.Y + collideeTex.Height))
                {
                    return true;
                }
                // BR
                if ((collider.Y + colliderTex.Height) > collidee.Y && (collider.Y + colliderTex.Height) < (collidee.Y + collideeTex.Height))
                {
                    return true;
                }
            }

            return false;
        }



    }
}
