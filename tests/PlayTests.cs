/*
 * Plays the game through the keyboard, with a new GameDriver and so a new engine for each test.
 * Each test holds keys for whole frames, then checks engine fields read by reflection and pixels
 * read back from a freshly drawn frame. Most menu steps hold a key for 20 frames, because the Menu
 * test shows a held key takes effect only on the 20th frame. Several tests set fields directly,
 * such as invincibleTime, reload, score or level, to reach a case without playing up to it.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TALBEFEN.Tests
{
    /// <summary>The game played through the keyboard, one test a part of it.</summary>
    public class PlayTests
    {
        /// <summary>
        /// Exact colours the engine draws at the sampled points. The tests compare them with
        /// Assert.Equal, so any change to the drawing colours breaks those checks.
        /// </summary>
        static readonly Color Title = new Color(30, 40, 90), Selector = new Color(255, 215, 0),
            Life = new Color(255, 80, 80), Paused = new Color(110, 110, 110), GameOver = new Color(140, 20, 20);

        /// <summary>
        /// Screen calls Draw without Update, so a field changed just before the call shows in the
        /// pixel without advancing the game.
        /// </summary>
        static Color Pixel(GameDriver g, int x, int y) => g.Screen(new Rectangle(x, y, 1, 1))[0];

        /// <summary>
        /// Counts near-white pixels, with each channel above 200, as a sign that text was drawn
        /// there. The callers check broad ranges, not exact counts, so font rendering can vary.
        /// </summary>
        static int LitPixels(GameDriver g, Rectangle area) => g.Screen(area).Count(c => c.R > 200 && c.G > 200 && c.B > 200);

        /// <summary>
        /// Pins the first virus in place, with speed and maxSpeed both zero, so a collision or hit
        /// lands where the test expects. If the list is empty, First is null and .Value throws.
        /// </summary>
        static Virus StillVirus(GameDriver g, float x, float y)
        {
            var virus = g.Virii.First.Value;
            virus.pos = new Vector2(x, y);
            virus.speed = virus.maxSpeed = 0;
            return virus;
        }

        [Fact]
        public void Start()
        {
            // Only the constructor's single frame has run, so this is the state right after
            // loading.
            using var g = new GameDriver();
            var pp = g.Game.GraphicsDevice.PresentationParameters;
            Assert.Equal((1600, 1024), (pp.BackBufferWidth, pp.BackBufferHeight));
            Assert.Equal(g.Stm.StateMenu(), g.Stm.state);
            Assert.Equal("new", g.Get<string>("selected"));
            Assert.Equal(Title, Pixel(g, 100, 100));
            Assert.Equal(Selector, Pixel(g, 510, 580));
        }

        [Fact]
        public void Menu()
        {
            using var g = new GameDriver();
            g.Set("recharge", 0f); // the first frame counted one
            // Down cycles new, story, quit and back to new; Up steps backwards. The selector moves
            // 115 pixels per item: 565, 680, 795.
            foreach (var (key, item, y) in new[] { (Keys.Down, "story", 680), (Keys.Down, "quit", 795),
                (Keys.Down, "new", 565), (Keys.Up, "quit", 795), (Keys.Up, "story", 680) })
            {
                // 19 held frames must not move the choice; the 20th must.
                g.Hold(19, key);
                Assert.NotEqual(item, g.Get<string>("selected")); // read only every 20 frames
                g.Hold(1, key);
                Assert.Equal(item, g.Get<string>("selected"));
                Assert.Equal(y, g.Get<Vector2>("selectorPos").Y);
                Assert.Equal("select", g.Get<Cue>("selectCue").Name);
                Assert.True(g.Get<Cue>("selectCue").IsPlaying);
            }
            // Waits on wall-clock time rather than frames, because the audio engine stops the cue
            // in real time.
            var played = System.Diagnostics.Stopwatch.StartNew();
            while (played.ElapsedMilliseconds < 500) // the cue lasts 0.1 s
                g.Frames(1);
            Assert.True(g.Get<Cue>("selectCue").IsStopped); // the audio engine released it
        }

        [Fact]
        public void Story()
        {
            using var g = new GameDriver();
            // One Down from "new" selects "story".
            g.Hold(20, Keys.Down);
            g.Hold(20, Keys.Enter);
            Assert.Equal(g.Stm.StateStory(), g.Stm.state);
            Assert.Equal(new Color(90, 60, 30), Pixel(g, 100, 100));
            // Enter on the story screen returns to the menu.
            g.Hold(20, Keys.Enter);
            Assert.Equal(g.Stm.StateMenu(), g.Stm.state);
        }

        [Fact]
        public void Quit()
        {
            using var g = new GameDriver();
            // Up from "new" wraps to "quit".
            g.Hold(20, Keys.Up);
            g.Hold(20, Keys.Enter);
            // One more frame runs before the flag set by the Exiting handler is checked.
            g.Frames(1);
            Assert.True(g.Exited);
        }

        [Fact]
        public void ShipSelect()
        {
            using var g = new GameDriver();
            g.Hold(20, Keys.Enter);
            Assert.Equal(g.Stm.StateSelect(), g.Stm.state);
            Assert.Equal("ship1", g.Get<string>("selected"));
            // Left and Right step in opposite directions: Left goes from ship1 to ship2, and Right
            // then goes back to ship1 and on to ship3.
            g.Hold(20, Keys.Left);
            Assert.Equal("ship2", g.Get<string>("selected"));
            Assert.Equal("select", g.Get<Cue>("selectCue").Name);
            g.Hold(20, Keys.Right);
            Assert.Equal("ship1", g.Get<string>("selected"));
            g.Hold(20, Keys.Right);
            Assert.Equal("ship3", g.Get<string>("selected"));
            // The extra frame after Enter lets the game state begin before the ship is read.
            g.Hold(20, Keys.Enter);
            g.Frames(1);
            Assert.Equal(g.Stm.StateGame(), g.Stm.state);
            var ship = g.Ship;
            Assert.Equal(3, ship.shipType);
            // The speed, turning, friction and thrust values expected for ship type 3.
            Assert.Equal((5.0f, 0.15f, 0.02f, 0.1f), (ship.maxSpeed, ship.rotspeed, ship.friction, ship.accel));
        }

        [Fact]
        public void Flying()
        {
            using var g = new GameDriver();
            g.StartGame();
            // Clearing the viruses keeps collisions from changing the ship's motion.
            g.Virii.Clear();
            var ship = g.Ship;
            var start = ship.pos;
            Assert.Equal(new Vector2(725, 437), start); // the centre of the field less its margin
            Assert.Equal(new Color(220, 185, 0), Pixel(g, 725, 437)); // ship 1 tinted gold: invincible

            g.Hold(10, Keys.Up); // facing pi is down the screen
            // Each thrust frame adds accel and subtracts friction, so 10 frames give 10 × (accel −
            // friction).
            Assert.Equal(10 * (ship.accel - ship.friction), ship.speed, 3);
            Assert.True(ship.pos.Y > start.Y);
            // Heading pi is straight down, so X must not drift.
            Assert.Equal(start.X, ship.pos.X, 2);
            float speed = ship.speed;
            g.Hold(2, Keys.Down);
            // Braking removes 4 friction per frame. Two frames take off 8 × friction, and five
            // coasting frames at one friction each bring the total to 13 × friction.
            Assert.Equal(speed - 2 * 4 * ship.friction, ship.speed, 3);
            g.Frames(5);
            Assert.Equal(speed - 13 * ship.friction, ship.speed, 3);
            g.Hold(5, Keys.Left);
            // Each Left frame subtracts rotspeed from the heading, starting from pi.
            Assert.Equal(MathHelper.Pi - 5 * ship.rotspeed, ship.currentRot, 3);

            g.Hold(200, Keys.Up);
            // After 200 thrust frames the speed sits at the cap. The range allows one friction
            // below maxSpeed and one accel above it.
            Assert.InRange(ship.speed, ship.maxSpeed - ship.friction, ship.maxSpeed + ship.accel);

            // One unit inside lowerSize.X, moving left at −3: after one frame the X velocity must
            // be +3, so the sign flips at the edge.
            ship.pos.X = g.Level.lowerSize.X - 1;
            ship.velocity.X = -3;
            g.Frames(1);
            Assert.Equal(3, ship.velocity.X);
        }

        [Fact]
        public void InvincibleAfterStart()
        {
            using var g = new GameDriver();
            g.StartGame();
            // The virus is 10 pixels from the ship, so it overlaps the ship on every frame.
            StillVirus(g, g.Ship.pos.X + 10, g.Ship.pos.Y + 10);
            g.Set("reload", 1f);
            // While the start-of-game invincibility lasts, neither a life nor a shot is expected,
            // even with Space held and reload set to 1.
            g.Hold(148, Keys.Space);
            Assert.Equal(3, g.Ship.lives);
            Assert.Empty(g.Ship.shots);
            // Two more frames pass the end of invincibility, and the waiting virus then costs a
            // life.
            g.Frames(2);
            Assert.Equal(2, g.Ship.lives);
        }

        [Fact]
        public void Shooting()
        {
            using var g = new GameDriver();
            g.StartGame();
            g.Set("invincibleTime", 0); // out of invincibility, no virus in the way
            g.Virii.Clear();
            // Each weapon is checked for its shot's type, speed, damage and the name of the cue it
            // plays.
            foreach (var (weapon, speed, damage, cue) in new[] { (0, 20f, 1f, "zap"), (1, 30f, 1f, "zap2"), (2, 20f, 2.5f, "zap3") })
            {
                g.Ship.weaponType = weapon;
                // 20 frames let reloading finish before each shot.
                g.Frames(20);
                g.Hold(1, Keys.Space);
                var shot = Assert.Single(g.Ship.shots);
                Assert.Equal((weapon, speed, damage), (shot.type, shot.velocity.Length(), shot.damage));
                Assert.Equal(cue, g.Get<Cue>("zapCue").Name);
                g.Hold(1, Keys.Space); // still reloading
                Assert.Single(g.Ship.shots);
                // The ship faces pi, so the shot flies down. At 20 pixels per frame it covers 600
                // pixels in 30 frames, more than the 587 from row 437 to the bottom of the
                // 1024-pixel back buffer.
                g.Frames(30); // down out of the field
                Assert.Empty(g.Ship.shots);
            }
        }

        [Fact]
        public void Viruses()
        {
            using var g = new GameDriver();
            g.StartGame();
            // Level 1 starts with a single virus of type 1.
            Assert.Equal(1, Assert.Single(g.Virii).type);

            // With no enemies left, the next frame starts a new level, here level 10.
            g.Level.level = 9;
            g.Level.enemiesLeft = 0;
            g.Frames(1);
            // Level 10 gives 10 viruses, and every fifth one, at indices 4 and 9, is type 0.
            Assert.Equal(10, g.Virii.Count);
            Assert.Equal(new[] { 4, 9 }, g.Virii.Select((v, i) => (v, i)).Where(p => p.v.type == 0).Select(p => p.i));
            Assert.All(g.Virii, v => Assert.InRange(v.pos.X, 140, 1460));

            var hunter = g.Virii.First(v => v.type == 0);
            var rover = g.Virii.First(v => v.type == 1);
            // The type 0 virus is placed away from the ship so its turn toward the ship can be
            // measured.
            hunter.pos = new Vector2(300, 300);
            rover.pos = new Vector2(g.Level.size.X + 10, 500);
            rover.rot = MathHelper.PiOver2; // heading right, out of the field
            g.Frames(1);
            var toShip = Vector2.Normalize(g.Ship.pos - hunter.pos);
            // The heading convention is (sin rot, −cos rot). The hunter's heading must point at
            // the ship after one frame.
            Assert.Equal(toShip.X, (float)Math.Sin(hunter.rot), 3);
            Assert.Equal(toShip.Y, -(float)Math.Cos(hunter.rot), 3);
            // The rover started past the right edge heading right (pi/2), and its heading is
            // reversed to 3pi/2.
            Assert.Equal(3 * MathHelper.PiOver2, rover.rot, 3);

            // Level 31 yields 25 viruses rather than 31, so the count is capped.
            g.Level.level = 30;
            g.Level.enemiesLeft = 0;
            g.Frames(1);
            Assert.Equal(25, g.Virii.Count);
        }

        [Fact]
        public void HitsAndScore()
        {
            using var g = new GameDriver();
            g.StartGame();
            g.Set("invincibleTime", 0);
            g.Set("reload", 1f);
            // The ship starts at (725, 437) facing up, so a shot fired up reaches the pinned virus
            // above it at (710, 300).
            var virus = StillVirus(g, 710, 300);
            virus.rot = 0;
            g.Ship.currentRot = 0; // facing up, at the virus
            g.Hold(1, Keys.Space);
            g.Frames(5);
            // One damage-1 shot leaves health 2, and the hurt flag tints the virus red.
            Assert.Equal(2, virus.health);
            Assert.True(virus.hurt);
            Assert.Equal(new Color(60, 0, 0), Pixel(g, 710, 300)); // tinted red
            Assert.Empty(g.Ship.shots);
            // The hurt flag clears within 10 frames.
            g.Frames(10);
            Assert.False(virus.hurt);

            virus.health = 1;
            // The kill adds 200, taking the score from 3800 to 4000, and the test expects a fourth
            // life with it.
            g.Set("score", 3800);
            g.Hold(1, Keys.Space);
            g.Frames(5);
            Assert.DoesNotContain(virus, g.Virii);
            Assert.Equal(4000, g.Get<int>("score"));
            Assert.Equal(4, g.Ship.lives);
        }

        [Fact]
        public void Levels()
        {
            using var g = new GameDriver();
            g.StartGame();
            Assert.Equal(1, g.Level.level);
            g.Virii.Clear();
            g.Level.enemiesLeft = 0;
            g.Frames(1);
            Assert.Equal(2, g.Level.level);
            Assert.Equal(2, g.Level.enemiesLeft);
            Assert.Equal(2, g.Virii.Count);
        }

        [Fact]
        public void WeaponTokens()
        {
            using var g = new GameDriver();
            g.StartGame();
            g.Virii.Clear();
            foreach (var (token, weapon, score) in new[] { (1, 1, 0), (1, 1, 200), (2, 2, 200) })
            {
                g.Set("weapInPlay", true);
                g.Set("weapType", token);
                // A token 10 pixels up and left of the ship is picked up on the next frame.
                g.Set("weapPos", g.Ship.pos - new Vector2(10, 10));
                g.Frames(1);
                Assert.False(g.Get<bool>("weapInPlay"));
                // Token 1 switches to weapon 1 with no points. Token 1 again, while weapon 1 is
                // already carried, gives 200 points. Token 2 switches to weapon 2 and leaves the
                // score at 200.
                Assert.Equal((weapon, score), (g.Ship.weaponType, g.Get<int>("score")));
            }
        }

        [Fact]
        public void LivesAndGameOver()
        {
            using var g = new GameDriver();
            g.StartGame();
            g.Set("invincibleTime", 0);
            g.Ship.weaponType = 2;
            // The ship at (390, 290) moving (3, 3) is already touching the virus at (400, 300).
            g.Ship.velocity = new Vector2(3, 3);
            StillVirus(g, 400, 300);
            g.Ship.pos = new Vector2(390, 290);
            g.Frames(1);
            Assert.Equal(2, g.Ship.lives);
            // Losing a life puts the ship back at its start point, stops it, drops its weapon to
            // type 0 and restarts the 150-frame invincibility.
            Assert.Equal((new Vector2(725, 437), Vector2.Zero, 0), (g.Ship.pos, g.Ship.velocity, g.Ship.weaponType));
            Assert.Equal(150, g.Get<int>("invincibleTime"));

            foreach (var key in new[] { Keys.D1, Keys.D2 })
            {
                // With lives at 0, the next collision ends the game instead of respawning.
                g.Ship.lives = 0;
                g.Set("invincibleTime", 0);
                StillVirus(g, g.Ship.pos.X + 10, g.Ship.pos.Y + 10);
                g.Frames(1);
                Assert.True(g.Get<bool>("gameOver"));
                Assert.Equal(GameOver, Pixel(g, 800, 512));
                g.Hold(1, key);
                // D1 after game over goes to the menu, and a new game restores 3 lives and a score
                // of 0. D2 after the second game over quits.
                if (key == Keys.D1)
                {
                    Assert.Equal(g.Stm.StateMenu(), g.Stm.state);
                    Assert.Equal("new", g.Get<string>("selected"));
                    g.StartGame();
                    Assert.Equal((3, 0), (g.Ship.lives, g.Get<int>("score")));
                }
            }
            g.Frames(1);
            Assert.True(g.Exited);
        }

        [Fact]
        public void Pause()
        {
            using var g = new GameDriver();
            g.StartGame();
            // 20 frames pass before the first Escape press.
            g.Frames(20);
            foreach (var resume in new[] { Keys.Escape, Keys.D1 })
            {
                g.Hold(1, Keys.Escape);
                Assert.True(g.Get<bool>("paused"));
                Assert.Equal(Paused, Pixel(g, 800, 512));
                // The first virus's position must not change over 20 paused frames.
                var rover = g.Virii.First.Value.pos;
                g.Frames(20);
                Assert.Equal(rover, g.Virii.First.Value.pos);
                // Either Escape or D1 resumes.
                g.Hold(1, resume);
                Assert.False(g.Get<bool>("paused"));
                g.Frames(20);
            }
            g.Hold(1, Keys.Escape);
            // D2 from pause goes to the menu and resets the choice to "new" at Y 565.
            g.Hold(1, Keys.D2);
            Assert.Equal(g.Stm.StateMenu(), g.Stm.state);
            Assert.Equal(("new", 565f), (g.Get<string>("selected"), g.Get<Vector2>("selectorPos").Y));

            g.StartGame();
            Assert.False(g.Get<bool>("paused"));
            g.Frames(20);
            g.Hold(1, Keys.Escape);
            // D3 from pause quits.
            g.Hold(1, Keys.D3);
            g.Frames(1);
            Assert.True(g.Exited);
        }

        [Fact]
        public void ScoreLine()
        {
            using var g = new GameDriver();
            g.StartGame();
            var score = new Rectangle(800, 10, 80, 33);
            Assert.InRange(LitPixels(g, new Rectangle(200, 10, 90, 33)), 100, 2000); // "Level"
            Assert.InRange(LitPixels(g, new Rectangle(1100, 10, 90, 33)), 100, 2000); // "Lives"
            // Each Screen call redraws, so setting score or level and then drawing again must
            // change those areas.
            var zero = g.Screen(score);
            g.Set("score", 4200);
            Assert.NotEqual(zero, g.Screen(score));
            var one = g.Screen(new Rectangle(375, 10, 40, 33));
            g.Level.level = 7;
            Assert.NotEqual(one, g.Screen(new Rectangle(375, 10, 40, 33)));

            // Life icons sit 32 pixels apart from X 1300 and are sampled 5 pixels in. With 3
            // lives, icon 2 at 1369 is drawn and icon 3 at 1401 is not.
            Assert.Equal(Life, Pixel(g, 1300 + 2 * 32 + 5, 40));
            Assert.NotEqual(Life, Pixel(g, 1300 + 3 * 32 + 5, 40));
            // With 7 lives, one icon is drawn and the count is shown as text in the area from 1350
            // to 1410.
            g.Ship.lives = 7; // one icon and "x 7"
            Assert.Equal(Life, Pixel(g, 1305, 40));
            Assert.NotEqual(Life, Pixel(g, 1300 + 32 + 5, 40));
            Assert.InRange(LitPixels(g, new Rectangle(1350, 10, 60, 33)), 50, 1500);
        }

        [Fact]
        public void Sound()
        {
            using var g = new GameDriver();
            Assert.True(g.Get<WaveBank>("waveBank").IsPrepared);
            foreach (var name in new[] { "select", "zap", "zap2", "zap3" })
            {
                // Each cue name must exist in the sound bank and play.
                var cue = g.Get<SoundBank>("soundBank").GetCue(name);
                cue.Play();
                Assert.True(cue.IsPlaying);
            }
        }
    }
}
